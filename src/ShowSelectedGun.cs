/*
 * Each frame reads the WeaponManager's index and shows the matching texture and scale on
 * GunDisplay. An index other than 0, 1 or 2 leaves the display as it was. Awake needs an object
 * tagged WeaponManager that has that component.
 */
using UnityEngine;

public class ShowSelectedGun : MonoBehaviour {
	private WeaponManager weaponManager;
	public GameObject GunDisplay;
	
	public Texture Weapon0;
	
	public Texture Weapon1;
	
	public Texture Weapon2;
	
	private Texture currentWeapon;
	
	private float fixSize;
	
	public void Awake() {
        weaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
    }
	// Use this for initialization
	void Start () {
		fixSize = Screen.width/3/100;
	}
	
	// Update is called once per frame
	void Update () {
			if(weaponManager.index == 0) {
				GunDisplay.gameObject.GetComponent<GUITexture>().texture = Weapon0;
				// All three weapons share the y and z scale. Only x differs, to fit each texture's
				// width.
				GunDisplay.gameObject.transform.localScale = new Vector3(0.04573914f, 0.04009885f, 1.590164f);
			}
			else if(weaponManager.index == 1) {
				GunDisplay.gameObject.GetComponent<GUITexture>().texture = Weapon1;
				GunDisplay.gameObject.transform.localScale = new Vector3(0.06198259f, 0.04009885f, 1.590164f);
			}
			else if(weaponManager.index == 2) {
				GunDisplay.gameObject.GetComponent<GUITexture>().texture = Weapon2;
				GunDisplay.gameObject.transform.localScale = new Vector3(0.06051688f, 0.04009885f, 1.590164f);
			}
	}
}
