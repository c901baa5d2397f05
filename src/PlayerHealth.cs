/*
 * Keeps the player's health, which starts at 100. Damage lowers it, updates the text and plays the
 * blood effects. At zero or below it turns off the controls and has the WaveManager end the wave
 * as failed. Medicine sets health back to 100. Each frame the bar texture is switched to index 0
 * once health is zero or below.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour {
	private float health = 100;
	public GameObject healthBar;
	public Texture[] healthBarList;
	
	public GameObject bloodSplash;
	public bool showBloodSplash;
	public GameObject bloodScreen;
	public bool showBloodScreen;
	public GameObject controls;
	public UnityEngine.UI.Text HealthText;
	
	[HideInInspector]
	public bool NotHitWhenProne;
	
	// Use this for initialization
	void Start() {
		// healthBarList needs at least eleven textures, and index 10 is shown at full health.
		healthBar.gameObject.GetComponent<GUITexture>().texture = healthBarList[10];
	}
	
	// Update is called once per frame
	void Update() {
		if(health <=0) {
			healthBar.gameObject.GetComponent<GUITexture>().texture = healthBarList[0];
		}
	}
	
	void ChangeHealthbarImage() {
		string s = health.ToString();
		// Dropping the last digit turns health into a bar index: 70 gives "70", then "7", then
		// index 7, and 100 gives index 10.
		s = s.Remove(s.Length-1);
		healthBar.gameObject.GetComponent<GUITexture>().texture = healthBarList[int.Parse(s)];
	}
	
	public void Damage(int damageAmount) {
		// A hit taken while NotHitWhenProne is true changes nothing, but the death check below
		// still runs.
		if(NotHitWhenProne == false) {
			health-=damageAmount;
			HealthText.text = health.ToString();
			StartCoroutine(BloodSplash());
		}
		// The player dies at 0 and below.
		if(health > 0) {
			
		} else {
			controls.SetActive(false);
			HealthText.text = "0";
			PlayerDie();
		}
	}
	
	public	void Medicine() {
		Debug.Log("Got medicine");
		Debug.Log("b: "+ health);
		// The text shows the new health, as Damage does; the bar is left as it was.
		health = 100;
		HealthText.text = health.ToString();
		Debug.Log("a: "+ health);
	}
	/// <summary>
	/// The two effects run one after the other, so with both enabled the sequence lasts 2 seconds.
	/// </summary>
	IEnumerator BloodSplash() {
		if(showBloodSplash) {
			bloodSplash.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			bloodSplash.SetActive(false);
		}
		if(showBloodScreen) {
			bloodScreen.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			bloodScreen.SetActive(false);
		}
	}
	
	void PlayerDie() {
		if(FindObjectOfType(typeof(WaveManager))) {
			// Passing false makes the wave end as not complete. Nothing happens if the scene has
			// no WaveManager.
			StartCoroutine(((WaveManager)FindObjectOfType(typeof(WaveManager))).ActionToPerformAfterWaveOver(false));
		}
	}
}
