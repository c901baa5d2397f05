using UnityEngine;

public class FPScontroller : MonoBehaviour {
	// Toggled by the Prone button.
	[HideInInspector]
	public bool inputProne;
	
	// Update is called once per frame
	void Update () {
		// Hits are ignored while prone.
		GetComponent<PlayerHealth>().NotHitWhenProne = inputProne;
	}
}
