/*
 * Steps a story through three environments. Each ChangePosition call advances Position, shows only
 * that environment and moves and turns this object to the matching array entries. Past the last
 * one, or at once in Start when GameStarter.showStory is false, EnableControls hides the final
 * picture and text and shows the controls. Escape quits.
 */
using UnityEngine;
using System;

[Serializable]
public class ChangeCameraPositions : MonoBehaviour {

	[HideInInspector]
	public int Position;

	private int TotalPositions;

	public GameObject[] envoirnments;

	public Vector3[] cameraPositions;

	public Vector3[] cameraRotations;

	public GameObject Controls;

	public GameObject skipBtn;


	public ChangeCameraPositions () {
		// The last valid index: the three arrays need at least three entries each.
		TotalPositions = 2;
	}

	public void Start () {
		// AdsController must exist and be active, since Find returns null otherwise.
		GameObject.Find("AdsController").SendMessage("ShowAdmobBanner", SendMessageOptions.DontRequireReceiver);
		if (!GameStarter.showStory) {
			EnableControls();
		}
	}

	public void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}

	public void ChangePosition () {
		Position++;
		// From Position 2 a call makes it 3, which shows the controls and skips the second branch,
		// so the arrays are never read at 3.
		if (Position > TotalPositions) {
			EnableControls();
		}
		if (Position <= TotalPositions) {
			ActivateEnvoirnments(Position);
			ChangeCameraPosition(Position);
			ChangeCameraRotation(Position);
		}
	}

	public void ActivateEnvoirnments (int position) {
		// The loop includes TotalPositions, so it touches three environments.
		for (int i = 0; i <= TotalPositions; i++) {
			envoirnments[i].SetActive(i == position);
		}
	}

	public void ChangeCameraPosition (int position) {
		gameObject.transform.position = cameraPositions[position];
	}

	public void ChangeCameraRotation (int position) {
		gameObject.transform.eulerAngles = cameraRotations[position];
	}

	public void HideLastStory () {
		// Both children must sit directly under the last environment with the components read
		// here.
		Transform story = envoirnments[TotalPositions].transform.FindChild("story_3");
		story.GetComponent<GUITexture>().enabled = false;
		story.GetComponent<Fader>().enabled = false;

		Transform text = envoirnments[TotalPositions].transform.FindChild("Text_3");
		text.GetComponent<GUIText>().enabled = false;
		text.GetComponent<AudioSource>().enabled = false;
	}

	public void EnableControls () {
		// The story ends: the last picture and text go, the menu controls show and skip hides.
		HideLastStory();
		Controls.SetActive(true);
		skipBtn.SetActive(false);
	}
}
