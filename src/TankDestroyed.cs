/*
 * Holds references to two body objects and a material, and has no behaviour of its own.
 */
using UnityEngine;

public class TankDestroyed : MonoBehaviour {
	public GameObject body_1;
	public GameObject body_2;
	public Material mat;
}
