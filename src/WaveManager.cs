/*
 * Runs one level. Start reads the "CurrentLevel" preference into the static WaveNum, places the
 * player and activates Waves[WaveNum-1]. While spawnenable is true, Update ends the wave as
 * complete once no Enemy-tagged object remains or the "enemy" kill count equals NumEnemyInWave.
 * ActionToPerformAfterWaveOver, also called by PlayerHealth with false, sets the static
 * isWaveComplete and hides the wave. It then calls SetObjects(false), which swaps to the end menu
 * and enables WaveEndController.
 */
using UnityEngine;
using System.Collections;

public class WaveManager : MonoBehaviour {
	
	public GameObject[] gos;
	
	/// <summary>
	/// WaveNum is static so WaveEndController can read it. It is 1-based, so the per-wave arrays
	/// are indexed with WaveNum-1.
	/// </summary>
	public static int WaveNum;
	
	public GameObject[] Waves;
	
	public string[] WaveEndMessages;
	
	// total enemies in game over time (its not instant spawn feature) 
	public int[] NumEenemyWave;
	
	public int[] WaveTimes;
	
	public Texture[] WaveObjectives;
	
	public int  NumEnemyInWave;
	
	private bool isTimeRead;
	
	private float TimeOfWave;
	
	public float TimeBeforeStartWave = 7;
	
	public GameObject player;
	
	public GameObject playerCamera;
	
	public GameObject WaveEndMenu;
	
	public GameObject WaveEndCamera;
	public GameObject controls;
	
	public UnityEngine.UI.Text CurrentEnemies;
	public UnityEngine.UI.Text TotalEnemies;
	
	public UnityEngine.UI.Text TimeObj;
	public UnityEngine.UI.Text CashObj;
	
	public UnityEngine.UI.Text WaveObjectiveText;
	
	public GameObject LevelSevenText;
	
	public UnityEngine.UI.RawImage ObjectiveObj;
	
	// positions of player in each level
	[Tooltip("Player Positions according to each wave")]
	public Vector3[] PlayerPosition;
	public Vector3[] PlayerRotation;
	
	private bool spawnenable;
	[System.NonSerialized]
	public static bool isWaveComplete;
	// Use this for initialization
	void Start()
	{
		spawnenable=true;

		// CurrentLevel must be at least 1 and within the lengths of Waves, PlayerPosition and
		// PlayerRotation.
		WaveNum = PlayerPrefs.GetInt("CurrentLevel");
		
		StartCoroutine(WaveSeveneText());
		
		SetNextObjective();
		
		ChangePlayerPosition();
		
			Waves[WaveNum-1].SetActive(true);
	}
	
	IEnumerator WaveSeveneText () {
		if(WaveNum == 7) {
			LevelSevenText.SetActive(true);
			yield return new WaitForSeconds(5);
			LevelSevenText.SetActive(false);
		}
	}
	
	void ChangePlayerPosition () {
		player.gameObject.transform.localPosition = PlayerPosition[WaveNum-1];
		player.gameObject.transform.localEulerAngles = PlayerRotation[WaveNum-1];
	}
	
	
	// Update is called once per frame
	void Update()
	{ 
		{
			Debug.Log("working update");
			if(spawnenable==true)
			{
				gos = GameObject.FindGameObjectsWithTag("Enemy");
				
				// With 3 entries, WaveNum 3 reads index 2. A larger WaveNum keeps the previous
				// NumEnemyInWave.
				if(WaveNum <= NumEenemyWave.Length)
					NumEnemyInWave = NumEenemyWave[WaveNum-1];
				
				if(gos.Length <=0 ) {
					// The coroutine clears spawnenable before its first wait, so later frames stop
					// checking.
					StartCoroutine(AllEnemiesDied());
				}
				
				// The check needs the kill count to equal the target exactly. A count that skips
				// past it does not end the wave here.
				if(PlayerPrefs.GetInt("enemy") == NumEnemyInWave) {
					StartCoroutine(AllEnemiesDied());
				}
				
				DisplayEnemiesCountAndTimeAndCash();
				
				
			}
		}
	}
	
	void DisplayEnemiesCountAndTimeAndCash() {
		
		TotalEnemies.text = NumEnemyInWave.ToString();
		CurrentEnemies.text = PlayerPrefs.GetInt("enemy").ToString();
		
	Debug.Log(GameObject.FindGameObjectsWithTag("Enemy").Length);
		
		CashObj.text = PlayerPrefs.GetInt("Cash").ToString();
	}
	
	/// <summary>
	/// Together with the 1-second wait in ActionToPerformAfterWaveOver, the end screen appears
	/// about 1.5 seconds after the condition is met.
	/// </summary>
	IEnumerator AllEnemiesDied () {
		spawnenable = false;
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(ActionToPerformAfterWaveOver(true));
	}

	void EnableButton () {
		if(WaveNum <= Waves.Length-1 && ChangePositionController.index%2 == 0) {

		}
	}
	
	public IEnumerator ActionToPerformAfterWaveOver (bool waveStatus) {

		yield return new WaitForSeconds(1);
		// isWaveComplete is set before SetObjects enables WaveEndController, so that component's
		// Start reads this result.
		isWaveComplete = waveStatus;
		spawnenable = false;
		Waves[WaveNum-1].SetActive(false);
		SetObjects(false);
	}
	
	// when a wave is finished, call next wave
	void NextWave()
	{
		WaveNum = WaveNum +1;
		
		// This check uses <, unlike the <= in Update. With 3 entries, a new WaveNum of 3 keeps the
		// old count here, but the next Update sets it from NumEenemyWave[2].
		if(WaveNum<NumEenemyWave.Length) {
			NumEnemyInWave = NumEenemyWave[WaveNum-1];
		}
			Waves[WaveNum-1].SetActive(true);
			
			SetNextObjective();
			isTimeRead = false;
			spawnenable=true;
			SetObjects(true);
	}
	
	void DirectStartNextWave() {
		spawnenable = false;
		Waves[WaveNum-1].SetActive(false);
		// The wave advances only while a next wave exists. Doing so needs an object named
		// "NextWave" with a GUITexture and a HealthRefill on this object.
		if(WaveNum <= Waves.Length-1) {
			GameObject.Find("NextWave").GetComponent<GUITexture>().enabled = true;
			WaveNum = WaveNum +1;
			
			if(WaveNum<NumEenemyWave.Length) {
				NumEnemyInWave = NumEenemyWave[WaveNum-1];
			}
			// RefillChecker receives the zero-based index of the new wave.
			this.GetComponent<HealthRefill>().RefillChecker(WaveNum-1);
			Waves[WaveNum-1].SetActive(true);
			
			SetNextObjective();
			isTimeRead = false;
			spawnenable=true;
			
		} else {
			Application.LoadLevel("LevelSelection");
			
		}
	}
	void ShowAd() {
		
	}
	
	// wave end essential method - activate and deactivate player/car
	void SetObjects (bool val) {
	
		player.SetActive(val);
		playerCamera.SetActive(val);
		// true shows the player, its camera and the controls and hides the end menu and camera.
		// false does the reverse.
		WaveEndMenu.SetActive(!val);
		
		// The WaveEndController on the object named "UI" is enabled whichever value is passed.
		GameObject.Find("UI").GetComponent<WaveEndController>().enabled = true;
		
		WaveEndCamera.SetActive(!val);
		controls.SetActive(val);
	}
	
	void SetNextObjective () {
	}
	
	
	void work() {
		Debug.Log("35");
	}

	void UnlockNextMap () {
		// Uses the same rule as WaveEndController.UnlockNextMap1: LevelsAvailable goes up by one
		// only when CurrentLevel equals it or is one above it.
		if(PlayerPrefs.GetInt("CurrentLevel")-1 == PlayerPrefs.GetInt("LevelsAvailable") ||
			PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("LevelsAvailable")) {
			Debug.Log("DONE");
			PlayerPrefs.SetInt("LevelsAvailable", PlayerPrefs.GetInt("LevelsAvailable")+1);
		}
	}
}
