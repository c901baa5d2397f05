using UnityEngine;

public class WeaponScript : MonoBehaviour {
	// Set by the Fire button; only the gun in hand is active, so only it fires.
	public static bool firePressed;
	
	// Update is called once per frame
	void Update () {
		if(firePressed) {
			firePressed = false;
			RaycastHit hit;
			if(Physics.Raycast(transform.position, transform.forward, out hit) && hit.collider.gameObject.tag == "Enemy") {
				// The kill count that WaveManager compares with the wave's target.
				hit.collider.gameObject.SetActive(false);
				PlayerPrefs.SetInt("enemy", PlayerPrefs.GetInt("enemy") + 1);
			}
		}
	}
}
