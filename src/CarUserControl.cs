using UnityEngine;

/// <summary>
/// On each drivable car; CarID sets the car mission's reward.
/// </summary>
public class CarUserControl : MonoBehaviour {

	public int CarID;
}
