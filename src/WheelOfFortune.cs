using UnityEngine;

/// <summary>
/// The casino's wheel; its spin button shows only while spins are left.
/// </summary>
public class WheelOfFortune : MonoBehaviour {

	public GameObject SpinButton;

	public void CheckForSpin()
	{
		SpinButton.SetActive(PlayerPrefs.GetInt("CasinoSpin") > 0);
	}
}
