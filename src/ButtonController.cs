/*
 * PauseBtnPressed shows an interstitial ad, stops scaled time and opens the pause menu with its
 * controller enabled.
 */
using UnityEngine;
using System;

[Serializable]
public class ButtonController : MonoBehaviour {
	public GameObject pauseMenu;

	public void Start () {
	}

	public void Update () {
	}

	public void PauseBtnPressed () {
		Heyzap.HZInterstitialAd.show();
		Time.timeScale = 0f;
		pauseMenu.SetActive(true);
		GetComponent<PauseMenuController>().enabled = true;
	}
}
