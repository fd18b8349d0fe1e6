/*
 * Assigns one of the five Tex fields, found by name through reflection, as the material texture.
 */
using UnityEngine;

public class RandomCarTexture : MonoBehaviour {

	public Texture2D Tex1;
	public Texture2D Tex2;
	public Texture2D Tex3;
	public Texture2D Tex4;
	public Texture2D Tex5;

	void Start () 
	{
		// The int overload yields 0 to 5, and 0 becomes 1, so Tex1 is twice as likely.
		int random = Random.Range (0, 6);
		if (random == 0)
			random = 1;
		if (random == 6)
			random = 5;
		Debug.Log (random);
		renderer.material.mainTexture = (Texture2D)(this.GetType().GetField("Tex" + random).GetValue(this));
	}

}
