using UnityEngine;
using System.Collections;

public class FPSinput : MonoBehaviour {
	// Units a second.
	public float speed = 2;
	
	/// <summary>
	/// Moves the player every frame for that many seconds of scaled time, forward and to the right
	/// for "ForwardRight" or forward and to the left for "ForwardLeft".
	/// </summary>
	public IEnumerator TouchController(string direction, float seconds) {
		float endTime = Time.time + seconds;
		while(Time.time < endTime) {
			Vector3 side = direction == "ForwardLeft" ? -transform.right : transform.right;
			transform.position += (transform.forward + side).normalized * speed * Time.deltaTime;
			yield return null;
		}
	}
}
