using UnityEngine;

/// <summary>
/// The on-foot stick in the left part of the screen, the part TouchCameraOrbit leaves alone. Each
/// axis of JoystickNormals runs from -1 to 1: the held touch's offset from where it began, over
/// Radius.
/// </summary>
public class Joystick : MonoBehaviour {

	public Vector2 JoystickNormals;
	public float Radius = 100f;

	private int FingerId = -1;
	private Vector2 StartPosition;

	private void Update () {
		bool Held = false;
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(FingerId == -1 && touch.phase == TouchPhase.Began && touch.position.x < Screen.width / 3.5f)
			{
				FingerId = touch.fingerId;
				StartPosition = touch.position;
			}
			if(touch.fingerId == FingerId && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				Held = true;
				JoystickNormals = (touch.position - StartPosition) / Radius;
				if(JoystickNormals.magnitude > 1f)
				{
					JoystickNormals.Normalize();
				}
			}
		}

		if(!Held)
		{
			FingerId = -1;
			JoystickNormals = Vector2.zero;
		}
	}
}
