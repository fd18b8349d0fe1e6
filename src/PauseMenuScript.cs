using UnityEngine;

/// <summary>
/// Mission messages. Whoever shows one sets saves.Pause and enables this script; a tap or Escape
/// then hides the menus and lets the game go on.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

	public Save_score saves;

	public GameObject MissionInfoMenu;
	public GameObject MissionFinishMenu;

	private void Start () {
		enabled = false;
	}

	private void Update () {
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
		{
			MissionInfoMenu.SetActive(false);
			MissionFinishMenu.SetActive(false);
			saves.Pause = false;
			enabled = false;
		}
	}
}
