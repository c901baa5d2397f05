using UnityEngine;

public class SM_destroyThisTimed : MonoBehaviour {
	/// <summary>
	/// Seconds before the object is destroyed.
	/// </summary>
	public float destroyTime = 5;
	
	void Start () {
		Destroy(gameObject, destroyTime);
	}
	
	void Update () {
	}
}
