using UnityEngine;

public class RotatingScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// A fixed 2 degrees per frame, so the speed follows the frame rate.
		transform.Rotate (0, 0, 2);
	}
}
