using UnityEngine;

public class HealthRefill : MonoBehaviour {
	// One entry per wave: true gives the player full health when that wave starts.
	public bool[] refillOnWave;
	
	public void RefillChecker(int waveIndex) {
		if(refillOnWave[waveIndex]) {
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().Medicine();
		}
	}
}
