using UnityEngine;

/// <summary>
/// The fade of the last story picture; ChangeCameraPositions.HideLastStory switches it off.
/// </summary>
public class Fader : MonoBehaviour {
}
