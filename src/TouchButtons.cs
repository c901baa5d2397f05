/*
 * Runs an on-screen button chosen by btn_type. A mouse release or a touch that ends over the
 * button calls ActionContorlSinglePress. That method sets static flags on WeaponScript or
 * WeaponManager, or pauses the game. Start also turns the sound object on or off from the "Music"
 * preference.
 */
using UnityEngine;

public class TouchButtons : MonoBehaviour {
	public string btn_type;
	public Texture2D OnNorml;
	public Texture2D OnClick;
	public GameObject pauseMenu;
	public GameObject sound;
	
	private bool pauseController;
	
	void Start() {
		SoundPlay ();
	}
	
	void SoundPlay() {
		// GetInt returns 0 when the key is missing, so sound is on by default.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			sound.SetActive (true);
		} else {
			sound.SetActive (false);
		}
	}
	
	void OnMouseDown() {
		guiTexture.texture = OnClick;
	}
	void OnMouseUp() {
		guiTexture.texture = OnNorml;
		// A device raises mouse events for touches too; Update handles those touches.
		if(Input.touchCount <= 0)
			ActionContorlSinglePress();
	}
	
	void Update() {
		if(Input.touches.Length<=0)
			return;
		for(int i = 0; i<Input.touchCount; i++)
		{ 
			// Every touch is tested against the button. Two touches that end over it in the same
			// frame trigger the action twice.
			if(guiTexture.HitTest(Input.GetTouch(i).position))
			{
				if( Input.GetTouch(i).phase == TouchPhase.Stationary) {
					guiTexture.texture = OnClick;
				}
				if( Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					guiTexture.texture = OnNorml;
					ActionContorlSinglePress();
				}
			}
		}
	}
	
	void ActionContorlOnLongPress() {
		
	}
	
	void ActionContorlSinglePress() {
		if(btn_type=="Fire") {
			Debug.Log("fire.");
			WeaponScript.firePressed = true;
		}
		if(btn_type=="Change") {
			WeaponManager.changePressed = true;
		}
		if(btn_type=="Pause") {
			// A timeScale of 0 stops scaled time, which also stalls WaitForSeconds coroutines
			// until it is changed.
			Time.timeScale = 0;
			pauseMenu.SetActive(true);
		}
	}
}
