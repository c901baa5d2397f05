using UnityEngine;

public class SM_destroyThisTimed : MonoBehaviour {
	/// <summary>
	/// Seconds; nothing in this class reads the value.
	/// </summary>
	public float destroyTime = 5;
	
	void Start () {
	}
	
	void Update () {
	}
}
