// Stand-in for the ads plug-in: it records each request for an ad and shows nothing.
using UnityEngine;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public int requests;

	public void LoadAd()
	{
		requests++;
		Debug.Log("Ad requested: no ads here");
	}
}
