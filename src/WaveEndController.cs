/*
 * Drives the end-of-wave screen, which WaveManager.SetObjects enables. Start clears the kill count
 * and reads the static WaveNum. It adds the level reward to the stored "Cash" preference if the
 * wave was completed, then starts the Heyzap SDK and fetches ads. Each frame, Update picks the
 * complete or failed layout from WaveManager.isWaveComplete. It shows an interstitial ad at most
 * once, tracked by adshow. GoToMenu, Restart, Quit and Next clear the kill count and load another
 * scene or quit.
 */
using UnityEngine;
using System.Collections;

public class WaveEndController : MonoBehaviour {
	public UnityEngine.UI.Image levelStatus;
	
	public Sprite MissionBegin;
	
	public Sprite lvl_complete;
	
	public Sprite lvl_failed;
	
	public GameObject btn_home;

	public GameObject btn_next;

	public GameObject btn_quit;
	
	public GameObject btn_restart;
	
	public UnityEngine.UI.RawImage WaveMessage;
	public UnityEngine.UI.Text WaveMessageTxt;
	public UnityEngine.UI.Text WaveNumber;
	
	public GameObject WaveManagerObj;
	
	// levels reward
	public int[] CashToAdd;
	
	private int WaveNum;
	
	private int TotalWaves;
	
	private bool adshow;
	
	void Start () {
		
		adshow = false;
		// Clears the kill count for the new screen.
		PlayerPrefs.SetInt("enemy",0);
		
		ShowEndText ();
		
		btn_next.SetActive(false);
		btn_quit.SetActive(false);
		
		WaveNum = WaveManager.WaveNum;
		
		// TotalWaves is the index of the last wave: with 5 waves it is 4.
		TotalWaves = WaveManagerObj.gameObject.GetComponent<WaveManager>().Waves.Length-1;
		
		// add cash to stored cash
		
		AddCashAfterLevel ();

		// The interstitial is fetched here so that a later show has an ad ready.
		hyzapads ();
	}
	
	void hyzapads(){
		
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS); 
		
		Heyzap.HZInterstitialAd.Fetch();
		
		Heyzap.HZVideoAd.Fetch();
	}
	
	void AddCashAfterLevel () {
		
		if(WaveManager.isWaveComplete == true) {
			btn_next.SetActive(true);
			btn_quit.SetActive(false);
			
			WaveMessageTxt.enabled = true;
			// The reward is indexed by WaveNum-1: level 3 reads CashToAdd[2]. It is added to
			// stored cash only once, here in Start.
			WaveMessageTxt.text = "Level Reward: "+CashToAdd[WaveNum-1]; 
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+CashToAdd[WaveNum-1]);
		} else {
			btn_next.SetActive(false);
			btn_quit.SetActive(true);
			
			WaveMessageTxt.enabled = true;
			WaveMessageTxt.text = "Level Reward: 0"; 
		}
	}
	
	// Update is called once per frame
	void Update () {
		WaveNum = WaveManager.WaveNum;
		// While WaveNum is 0 this starts the coroutine again every frame. The coroutine sets the
		// mission-begin layout, and its wait has no effect afterwards.
		if(WaveNum == 0) {
			Debug.Log("first ");
			StartCoroutine(HideObjectsIfWaveZero());
		}
		
		if(WaveManager.isWaveComplete) {
			Debug.Log("complete ");
			OnCompleteAction();
		} else {
			Debug.Log("failed ");
			OnFailedAction();
		}
	}
	IEnumerator HideObjectsIfWaveZero() {
		levelStatus.sprite = MissionBegin;
		
		btn_restart.SetActive(false);
		btn_home.SetActive(false);
		WaveNumber.enabled = false;
		yield return new WaitForSeconds(1);
	}
	void OnCompleteAction() {

		// With WaveNum 0, only the level text and the ad below change, so the mission-begin layout
		// stays.
		if(WaveNum != 0) {
			levelStatus.sprite = lvl_complete;
			btn_restart.SetActive(true);
			btn_home.SetActive(true);
			WaveMessageTxt.enabled = true;
		}
		ShowEndText();

		if(adshow==false) {
			Heyzap.HZInterstitialAd.show();

			adshow = true;
		}
	}
	
	void ShowEndText() {
		
		WaveNumber.text = "Level # "+WaveNum.ToString();
	}
	
	void OnFailedAction() {
		
		// A failure shows the ad only when WaveNum is not 0, unlike the complete path.
		if(WaveNum != 0) {
			levelStatus.sprite = lvl_failed;
			btn_restart.SetActive(true);
			btn_home.SetActive(true);
			
			if(adshow==false) {
				Heyzap.HZInterstitialAd.show();

				adshow = true;
			}
		}
		
		ShowEndText();
	}
	
	void GoToMenu() {
		Debug.Log("GoToMenu");

		GameStarter.showStory = false;
		Application.LoadLevel("Story");

		// The method keeps running after LoadLevel, so this reset still happens.
		PlayerPrefs.SetInt("enemy",0);
	}
	
	void Restart() {
		Debug.Log("Restart");

		PlayerPrefs.SetInt("enemy",0);
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	void Quit() {
		PlayerPrefs.SetInt("enemy",0);
		Debug.Log("Quit");
		
		Application.Quit();
	}
	
	void Next() {
		if(FindObjectOfType(typeof(WaveManager))) {
			
			PlayerPrefs.SetInt("enemy",0);
			
			// When a later wave exists, the next level number is stored and Map_1 reloads. With
			// TotalWaves 4, WaveNum 4 stores CurrentLevel 5, while WaveNum 5 unlocks the next map
			// and loads LevelSelect.
			if(WaveNum <= TotalWaves) {
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("CurrentLevel",WaveNum+1);
				Application.LoadLevel("Map_1");

			} else {
				UnlockNextMap();
				PlayerPrefs.Save();
				Application.LoadLevel("LevelSelect");
			}
		}
	}
	
	void UnlockNextMap () {
		int CurrMap;

		CurrMap = PlayerPrefs.GetInt("CurrentLevel") + 1;

		// A CurrentLevel of 2 sets "Map_3_Available" to 1.
		PlayerPrefs.SetInt("Map_"+CurrMap+"_Available", 1);
	}
	
	void UnlockNextMap1 () {
		// LevelsAvailable goes up by one only when CurrentLevel equals it or is one above it. With
		// LevelsAvailable 3, a CurrentLevel of 3 or 4 makes it 4.
		if(PlayerPrefs.GetInt("CurrentLevel")-1 == PlayerPrefs.GetInt("LevelsAvailable") ||
			PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("LevelsAvailable")) {
			Debug.Log("DONE");
			PlayerPrefs.SetInt("LevelsAvailable", PlayerPrefs.GetInt("LevelsAvailable")+1);
		}
	}
}
