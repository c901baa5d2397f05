/*
 * Hides the Enemy-tagged direct children on start. Proceed, which btnProceedToWave sends upward,
 * hides every other child and sends SetOnlyPlayingObjects(true) to the ancestors. Only then does
 * it show the enemies again.
 */
using UnityEngine;

public class WaveIntro : MonoBehaviour {
	// Use this for initialization
	void Start () {
		setEnemies(false);
	}
	
	void setEnemies(bool val) {
		// Iterating a Transform visits only direct children, so deeper enemies are left alone.
		foreach(Transform obj in transform) {
			if(obj.gameObject.tag == "Enemy") {
				obj.gameObject.SetActive(val);
			}
		}
	}
	
	void setAllOtherFalse() {
		foreach(Transform obj in transform) {
			if(obj.gameObject.tag!="Enemy") {
				obj.gameObject.SetActive(false);
			}
		}
	}
	
	void Proceed() {
		setAllOtherFalse();
		transform.SendMessageUpwards("SetOnlyPlayingObjects",true,SendMessageOptions.DontRequireReceiver);
		
		setEnemies(true);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
