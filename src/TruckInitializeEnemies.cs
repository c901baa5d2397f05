using UnityEngine;

public class TruckInitializeEnemies : MonoBehaviour {
	public GameObject[] enemies;
	
	// Use this for initialization
	void Start () {
		// Turns on every listed enemy when the truck appears.
		for(int i=0; i<enemies.Length; i++) {
			enemies[i].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
