/*
 * Gives the level's ball the texture the player chose in the shop, read from "SelectedBall".
 */
using UnityEngine;

public class BallTextures : MonoBehaviour {
	public Texture[] ballTexture;
	// Use this for initialization
	void Start () {
		int index = PlayerPrefs.GetInt ("SelectedBall", 0);
		gameObject.GetComponent<Renderer> ().material.mainTexture = ballTexture [index];
	}
}
