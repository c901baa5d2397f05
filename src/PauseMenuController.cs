/*
 * Enabling this component shows the pause menu and hides the player and controls. Resume reverses
 * that, disables the component and sets time scale back to 1. Menu and restart reload a scene with
 * the "enemy" pref zeroed.
 */
using UnityEngine;
using System;
static public class GameStarter
{
    public static bool showStory = true;
}
[System.Serializable]
public class PauseMenuController : MonoBehaviour {
	public GameObject pauseMenu;

	public GameObject player;
	public GameObject WaveEndCamera;
	public GameObject controls;

	// Use this for initialization
	void OnEnable () {
		PlayerPrefs.SetInt ("enemy", 0);

		SetObjects (false);
	}
	public void Start(){
		PlayerPrefs.SetInt ("enemy", 0);
	}
	/// <summary>
	/// The pause menu always takes the opposite state of the player and controls.
	/// </summary>
	public void SetObjects(bool val){
        pauseMenu.SetActive(!val);
        controls.SetActive (val);
		player.SetActive(val);
      
      


	
	}
	public void GoToMenu(){
		PlayerPrefs.SetInt ("enemy", 0);
		Debug.Log ("GoToMenu");

        Time.timeScale = 1; //make game un-paused
        GameStarter.showStory = false;
        Application.LoadLevel ("Story");

	
	}
	public void Restart(){
		PlayerPrefs.SetInt ("enemy", 0);

		Debug.Log ("Restart");
      
       Time.timeScale = 1; //make game un-paused
        Application.LoadLevel (Application.loadedLevelName);

	
	}


	public void Resume(){
		Debug.Log ("Resume");
		SetObjects (true);
		// Disabling here lets the next enable run OnEnable again and reshow the menu.
		this.GetComponent<PauseMenuController>().enabled =  false;



		Time.timeScale = 1; //make game un-paused
	}



		


}
