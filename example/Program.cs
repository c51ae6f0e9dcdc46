// Plays the Unity player's part: builds each scene's objects with their inspector values, wakes and
// starts them, and turns each typed line into a button press.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class Program {
	static void Main (string[] args) {
		// Subscribed before the first LoadScene, since the handler builds the scene's objects and
		// would otherwise miss the starting scene.
		SceneManager.sceneLoaded += Load;
		SceneManager.LoadScene (args.Length > 0 ? args [0] : "MainMenu");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// A line such as "load Game" swaps scenes; the old scene's objects are dropped, so
			// later lines only reach objects of the new one.
			if (words.Length == 2 && words [0] == "load") {
				SceneManager.LoadScene (words [1]);
				continue;
			}
			// Any other line reads as type, method, then string arguments: "BallTextureSelector M
			// 3" calls a public M(string) on the last BallTextureSelector made, passing "3". A
			// one-word line, an unknown type or no matching method ends at the message below.
			Type type = words.Length > 1 ? Type.GetType (words [0]) : null;
			Object target = type == null ? null : Object.FindObjectOfType (type);
			MethodInfo method = target?.GetType ().GetMethod (words [1], words.Skip (2).Select (word => typeof (string)).ToArray ());
			if (method == null) {
				Console.WriteLine ("no such button: " + line);
				continue;
			}
			method.Invoke (target, words.Skip (2).ToArray ());
		}
	}
	public static void Load (Scene scene) {
		List<GameObject> objects = new List<GameObject> ();
		GameObject Make (string name, bool active = true) {
			GameObject made = new GameObject (name);
			if (!active) {
				made.SetActive (false);
			}
			objects.Add (made);
			return made;
		}
		// Ten textures, Ball1 to Ball10, shared by whichever ball component the scene gets.
		Texture[] textures = Enumerable.Range (1, 10).Select (i => new Texture { name = "Ball" + i }).ToArray ();
		Make ("AdsManager").AddComponent<AdsManager> ();
		Make ("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript> ();
		GameObject ball = Make ("Ball");
		ball.AddComponent<Renderer> ();
		// Only the MainMenu scene gets the shop; any other scene name builds a playable level.
		if (scene.name == "MainMenu") {
			BallTextureSelector selector = ball.AddComponent<BallTextureSelector> ();
			selector.ballTexture = textures;
			selector.ballprices = new int[] { 2, 5, 10, 20, 50, 100, 200, 500, 1000 };
			selector.ballpriceText = Make ("Price").AddComponent<Text> ();
			selector.userCoins = Make ("Coins").AddComponent<Text> ();
			// Objects made with false start hidden, which prints a hidden line before any Awake
			// runs.
			selector.mainMenu = Make ("MainMenu", false);
			selector.balllMenu = Make ("BallMenu");
			selector.levelmenu = Make ("LevelMenu", false);
			selector.selectBtn = Make ("SelectButton");
			selector.buyBtn = Make ("BuyButton", false);
		} else {
			ball.AddComponent<BallTextures> ().ballTexture = textures;
			GameObject respawnPoint = Make ("RespawnPoint");
			respawnPoint.transform.position = new Vector3 (0, 1, 5);
			respawnPoint.AddComponent<Respwaner> ().ball = ball;
			GameControllerScript controller = Make ("GameController").AddComponent<GameControllerScript> ();
			controller.gameOvermenu = Make ("GameOverMenu", false);
			controller.gameCompeltemenu = Make ("GameCompleteMenu", false);
			controller.pauseMenu = Make ("PauseMenu", false);
			controller.continueMenu = Make ("ContinueMenu", false);
		}
		// Every object's Awake runs before any Start, matching Unity's order, so a Start can use
		// what any Awake set up.
		foreach (GameObject made in objects) {
			made.SendMessage ("Awake");
		}
		foreach (GameObject made in objects) {
			made.SendMessage ("Start");
		}
	}
}
