/*
 * Toggles a button between an on and an off texture set, with proneFlag 1 for on and 0 for off.
 * When btn_type is "Prone", releasing the button also flips inputProne on the FPScontroller of the
 * Player-tagged object.
 */
using UnityEngine;

public class ProneController : MonoBehaviour {
	
	public string btn_type;
	
	public GUITexture BtnGuiTexture;
	public Texture2D onNorml;
	public Texture2D onClick;
	public Texture2D offNorml;
	public Texture2D offClick;
	
	public int proneFlag = 1;
	// Use this for initialization
	void Awake () {
		// Awake always resets the flag to 1 and shows the on texture. InitializeProneController
		// calls it again to put the button back to that state.
		proneFlag = 1;
		if(proneFlag == 1) {
			guiTexture.texture = onNorml;
		} else {
			guiTexture.texture = offNorml;
		}
	}
	
	void OnMouseDown () {
		// A press shows the clicked texture of the current state. The state itself changes only on
		// release.
		if(proneFlag == 1) {
			guiTexture.texture = onClick;
		} else {
			guiTexture.texture = offClick;
		}
	}
	void OnMouseUp() {
		if(proneFlag == 0) {
			guiTexture.texture = onNorml;
			proneFlag = 1;
		} else {
			guiTexture.texture = offNorml;
			proneFlag = 0;
		}
		action_perform_on_btns();
	}	
	void action_perform_on_btns() {
		if(btn_type=="Prone") {
			GameObject currentOBJ = GameObject.FindGameObjectWithTag("Player");
			FPScontroller fps = currentOBJ.gameObject.GetComponent<FPScontroller>();
			fps.inputProne = !fps.inputProne;
		}
	}
	void InitializeProneController() {
		Debug.Log("initialized");
		Awake();
	}
}
