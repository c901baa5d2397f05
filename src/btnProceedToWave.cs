using UnityEngine;

public class btnProceedToWave : MonoBehaviour {
	
	
	public string btn_type;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseEnter() {
	}
	void OnMouseExit() {
	}
	void OnMouseDown () {
	}
	void OnMouseUp() {
		action_perform_on_btns();
	}
	
	void action_perform_on_btns() {
		if(btn_type == "btn_proceed") {
			// Sends Proceed to every component on this object and its parents; WaveIntro picks it
			// up.
			transform.SendMessageUpwards("Proceed",SendMessageOptions.DontRequireReceiver);
		}
	}
}
