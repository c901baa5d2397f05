/*
 * A left or right move button. Pressing shows the selected image; releasing restores the normal
 * one and runs a coroutine that, for the matching btn_type, hides the barrels, starts the player's
 * FPSinput movement for movingValue seconds and blocks new presses until it ends. The static index
 * counts moves across all instances.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ChangePositionController : MonoBehaviour {
	public string btn_type;

	public GUITexture BtnGuiTexture;

	public Texture2D normalBtnImage;

	public Texture2D SelecterBtnImage;

	public GameObject player;

	public GameObject btn_Right;

	public GameObject btn_Left;

	public string moveTowards_1;

	public string moveTowards_2;

	public float movingValue;

	public GameObject[] Barrels;

	[NonSerialized]
	public static int index = 1;

	private bool isLeftAvailable;

	private bool isRightAvailable;


	/// <summary>
	/// Per instance: they block repeat presses on the same button until its move ends.
	/// </summary>
	public ChangePositionController () {
		isLeftAvailable = true;
		isRightAvailable = true;
	}

	public void Start () {
	}

	public void Update () {
		ChangeButtonImages();
	}

	public void ChangeButtonImages () {
	}

	public void OnMouseEnter () {
	}

	public void OnMouseExit () {
	}

	public void OnMouseDown () {
		BtnGuiTexture.texture = SelecterBtnImage;
	}

	public void OnMouseUp () {
		BtnGuiTexture.texture = normalBtnImage;
		StartCoroutine(action_perform_on_btns());
	}

	public void SetMovingVal () {
		// Both branches hide both buttons; only which direction string is reset differs. After the
		// first move index is 2, so the even branch runs.
		if (index % 2 == 0) {
			btn_Right.SetActive(false);
			btn_Left.SetActive(false);
			moveTowards_1 = "ForwardRight";
		} else {
			btn_Right.SetActive(false);
			btn_Left.SetActive(false);
			moveTowards_2 = "ForwardLeft";
		}
	}

	public IEnumerator action_perform_on_btns () {
		if (btn_type == "Right" && isRightAvailable) {
			Debug.Log("Right");
			BarrelStates(false);
			isRightAvailable = false;
			isLeftAvailable = false;
			index++;
			// Both routines belong to this button, so they stop if its object is deactivated
			// before they finish.
			StartCoroutine(player.gameObject.GetComponent<FPSinput>().TouchController(moveTowards_1, movingValue));
			// The same length as the movement, so the barrels return and the flags clear when the
			// move ends.
			yield return new WaitForSeconds(movingValue);
			SetMovingVal();
			isRightAvailable = true;
			isLeftAvailable = true;
			BarrelStates(true);
		}
		if (btn_type == "Left" && isLeftAvailable) {
			Debug.Log("Left");
			BarrelStates(false);
			isRightAvailable = false;
			isLeftAvailable = false;
			index++;
			StartCoroutine(player.gameObject.GetComponent<FPSinput>().TouchController(moveTowards_2, movingValue));
			yield return new WaitForSeconds(movingValue);
			SetMovingVal();
			isRightAvailable = true;
			isLeftAvailable = true;
			BarrelStates(true);
		}
	}

	public void BarrelStates (bool state) {
		// Every entry must be non-null.
		for (int i = 0; i < Barrels.Length; i++) {
			Barrels[i].SetActive(state);
		}
	}

	public void ButtonStatus () {
		if (gameObject.name == "Right") {
			gameObject.SetActive(isRightAvailable);
		}
		if (gameObject.name == "Left") {
			gameObject.SetActive(isLeftAvailable);
		}
	}
}
