using UnityEngine;

public class WeaponManager : MonoBehaviour {
	public GameObject[] guns;
	
	// The gun in hand.
	public int index;
	
	// Set by the Change button.
	public static bool changePressed;
	
	// Update is called once per frame
	void Update () {
		if(changePressed) {
			// Takes the next gun, wrapping round, and shows that gun only.
			index = (index + 1) % guns.Length;
			for(int i = 0; i < guns.Length; i++) {
				guns[i].SetActive(i == index);
			}
			changePressed = false;
		}
	}
}
