// Stand-in for NGUI, a UI asset: only the widgets' members that the game's scripts use. Nothing is
// drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
}
