using UnityEngine;

/// <summary>
/// The HUD: the buy sound and the shop button.
/// </summary>
public class HUD_CameraScript : MonoBehaviour {

	public Save_score saves;
	public ShopScript Shop;

	public AudioSource BuySoundSource;
	public AudioClip BuySound;

	/// <summary>
	/// The shop button. ShopScript.CloseShop puts the car's velocity back, so it is kept here
	/// before the car is stopped.
	/// </summary>
	public void OpenShop()
	{
		MainCarScript MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		if(MCS.OnFoot == false)
		{
			saves.CarVel = MCS.TempCar.rigidbody.velocity;
			MCS.TempCar.rigidbody.velocity = Vector3.zero;
		}
		saves.Pause = true;
		PlayerPrefs.SetInt("PopOpen", 1);
		Shop.NGUI_Shop.SetActive(true);
		Shop.enabled = true;
	}
}
