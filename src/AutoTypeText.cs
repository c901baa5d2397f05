/*
 * Types out the object's GUIText one letter at a time: Start keeps the text and clears it, then a
 * coroutine adds a letter every letterPause seconds and plays the clip for each one while the
 * Music pref is 0 and a clip is set.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class AutoTypeText : MonoBehaviour {

	public float letterPause;

	public AudioClip sound;

	private string word;


	public AutoTypeText () {
		letterPause = 0.2f;
	}

	public void Start () {
		word = guiText.text;
		guiText.text = string.Empty;
		StartCoroutine(TypeText());
	}

	public IEnumerator TypeText () {
		foreach (char letter in word.ToCharArray()) {
			guiText.text += letter;
			if (PlayerPrefs.GetInt("Music") == 0 && sound != null) {
				Debug.Log("Sound");
				audio.PlayOneShot(sound);
			}
			yield return new WaitForSeconds(letterPause);
		}
	}
}
