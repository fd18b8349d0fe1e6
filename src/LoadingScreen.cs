using UnityEngine;

/// <summary>
/// The loading screen. OpenClose(2) shows it and loads the scene numbered by PlayerPrefs
/// LoadSceneNumber.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	public GameObject LoadingPanel;

	public void OpenClose(int State)
	{
		LoadingPanel.SetActive(State > 0);
		if(State == 2)
		{
			Application.LoadLevel(PlayerPrefs.GetInt("LoadSceneNumber"));
		}
	}
}
