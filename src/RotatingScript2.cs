/*
 * Turns minus one degree about local Z each frame, so speed follows frame rate.
 */
using UnityEngine;

public class RotatingScript2 : MonoBehaviour {

	void Update () 
	{
		transform.Rotate (0, 0, -1);
	}
}
