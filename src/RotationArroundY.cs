/*
 * Turns one degree about local Y each frame, so speed follows frame rate.
 */
using UnityEngine;

public class RotationArroundY : MonoBehaviour {
	void Update () 
	{
		transform.Rotate (0, 1, 0);
	}
}
