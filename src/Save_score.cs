using UnityEngine;

/// <summary>
/// The player's saved state: the money, kept in PlayerPrefs, the pause that a menu holds the game
/// in, and the car's velocity kept while the shop is open.
/// </summary>
public class Save_score : MonoBehaviour {

	public bool Pause;
	public Vector3 CarVel;
	public string MoreGamesURL;

	public int Money
	{
		get { return PlayerPrefs.GetInt("Money"); }
	}

	public void AddMoney(int Amount)
	{
		PlayerPrefs.SetInt("Money", Money + Amount);
	}

	public void more_games_fun()
	{
		Application.OpenURL(MoreGamesURL);
	}
}
