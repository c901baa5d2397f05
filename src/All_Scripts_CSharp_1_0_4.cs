using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine.UI;

[Serializable]
public class Triangles : MonoBehaviour {

	[NonSerialized]
	public static Mesh[] meshes;

	[NonSerialized]
	public static int currentTris;

	[NonSerialized]
	public static int currentWidth;


	// Static Functions
	public static bool HasMeshes () {
		return !((null == (meshes) || System.Linq.Enumerable.Any<Mesh>(meshes, delegate(Mesh t) { return t == null; })));
	}

	public static void Cleanup () {
		if (null == (meshes)) return;
		for (int i = 0; i < meshes.Length; i++) {
			if ((null != meshes[i])) {
				UnityEngine.Object.DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		meshes = null;
	}

	public static Mesh[] GetMeshes (int totalWidth, int totalHeight) {
		// The cache is reused only when every mesh still exists and the width and height match the
		// last call; otherwise the old meshes are destroyed.
		if (HasMeshes() && currentTris == totalWidth * totalHeight && currentWidth == totalWidth) {
			return meshes;
		}
		Cleanup();

		// 21666 triangles × 3 vertices = 64998 vertices per mesh, which stays under the 65535 that
		// 16-bit mesh indices can address.
		int maxTris = 21666;
		int totalTris = totalWidth * totalHeight;
		currentTris = totalTris;
		currentWidth = totalWidth;

		// For example, 1920 × 1080 = 2073600 points / 21666 = 95.7, so 96 meshes, and the last
		// holds the remainder. Zero points gives an empty array.
		int meshCount = Mathf.CeilToInt(1f * totalTris / (1f * maxTris));
		meshes = new Mesh[meshCount];

		int meshIndex = 0;
		for (int triOffset = 0; triOffset < totalTris; triOffset += maxTris) {
			int triCount = Mathf.Clamp(totalTris - triOffset, 0, maxTris);
			meshes[meshIndex] = GetMesh(triCount, triOffset, totalWidth, totalHeight);
			meshIndex++;
		}
		return meshes;
	}

	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		Mesh mesh = new Mesh();
		// DontSave meshes are not destroyed with the scene, so Cleanup has to destroy them.
		mesh.hideFlags = HideFlags.DontSave;

		Vector3[] verts = new Vector3[triCount * 3];
		Vector2[] uvs = new Vector2[triCount * 3];
		Vector2[] uvs2 = new Vector2[triCount * 3];
		int[] tris = new int[triCount * 3];

		for (int i = 0; i < triCount; i++) {
			int baseIndex = i * 3;
			int triIndex = triOffset + i;

			// One point per grid cell, row by row. With width 4 and height 4, index 6 gives x =
			// 0.5 and y = 0.25, and the vertex lands at (0, -0.5) in the -1..1 range.
			float x = Mathf.Floor((float)(triIndex % totalWidth)) / totalWidth;
			float y = Mathf.Floor((float)(triIndex / totalWidth)) / totalHeight;

			Vector3 position = new Vector3(x * 2 - 1, y * 2 - 1, 1f);
			// All three corners share one position, so each triangle has zero area as built. The
			// corners differ only by uv, and uv2 carries the cell.
			verts[baseIndex + 0] = position;
			verts[baseIndex + 1] = position;
			verts[baseIndex + 2] = position;

			uvs[baseIndex + 0] = new Vector2(0f, 0f);
			uvs[baseIndex + 1] = new Vector2(1f, 0f);
			uvs[baseIndex + 2] = new Vector2(0f, 1f);

			uvs2[baseIndex + 0] = new Vector2(x, y);
			uvs2[baseIndex + 1] = new Vector2(x, y);
			uvs2[baseIndex + 2] = new Vector2(x, y);

			tris[baseIndex + 0] = baseIndex + 0;
			tris[baseIndex + 1] = baseIndex + 1;
			tris[baseIndex + 2] = baseIndex + 2;
		}

		mesh.vertices = verts;
		mesh.triangles = tris;
		mesh.uv = uvs;
		mesh.uv2 = uvs2;
		return mesh;
	}
}

[Serializable]
public class AutoTypeText : MonoBehaviour {

	public float letterPause;

	public AudioClip sound;

	private string word;


	public AutoTypeText () {
		letterPause = (float)0.2;
	}

	public void Start () {
		// Take the text set on the component, then blank it so it can be typed out again.
		word = guiText.text;
		guiText.text = string.Empty;
		StartCoroutine(TypeText());
	}

	public IEnumerator TypeText () {
		foreach (char letter in word.ToCharArray()) {
			guiText.text += letter;
			// The sound plays only while the "Music" preference is 0, which is also the value when
			// the key is unset.
			if (PlayerPrefs.GetInt("Music") == 0 && sound != null) {
				Debug.Log("Sound");
				audio.PlayOneShot(sound);
			}
			// This wait uses scaled time, so typing stops while timeScale is 0.
			yield return new WaitForSeconds(letterPause);
		}
	}
}
[Serializable]
public class ButtonController : MonoBehaviour {
	public GameObject pauseMenu;

	public ButtonController () {
	}

	public void Start () {
	}

	public void Update () {
	}

	public void PauseBtnPressed () {
		Heyzap.HZInterstitialAd.show();
		// Stops all scaled time until something sets timeScale back.
		Time.timeScale = 0f;
		pauseMenu.SetActive(true);
		GetComponent<PauseMenuController>().enabled = true;
	}
}
[Serializable]
public partial class ChangeCameraPositions : MonoBehaviour {

	[HideInInspector]
	public int Position;

	private int TotalPositions;

	public GameObject[] envoirnments;

	public Vector3[] cameraPositions;

	public Vector3[] cameraRotations;

	public GameObject Controls;

	public GameObject skipBtn;


	public ChangeCameraPositions () {
		TotalPositions = 2;
	}

	public void Start () {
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
		// Position starts at 0. Past TotalPositions only EnableControls runs, and the scene and
		// camera stay on the last position.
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
		// Needs at least TotalPositions + 1 entries. Exactly one environment is left active.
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
		// FindChild returns null when the child name is missing, and the next line then throws.
		Transform story = envoirnments[2].transform.FindChild("story_3");
		story.GetComponent<GUITexture>().enabled = false;
		story.GetComponent<Fader>().enabled = false;

		Transform text = envoirnments[2].transform.FindChild("Text_3");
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
[Serializable]
public partial class ChangePositionController : MonoBehaviour {
	public string btn_type = default(string);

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
			// Both flags stay locked while the player moves, so taps are ignored until movingValue
			// seconds pass.
			isRightAvailable = false;
			isLeftAvailable = false;
			index++;
			StartCoroutine(player.gameObject.GetComponent<FPSinput>().TouchController(moveTowards_1, movingValue));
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
