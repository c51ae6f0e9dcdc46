using UnityEngine;

public class Respwaner : MonoBehaviour {
	public GameObject ball;
	// Puts the ball back at this respawn point.
	public void Respwan () {
		ball.transform.position = transform.position;
	}
}
