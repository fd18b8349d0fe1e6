/*
 * At start, flips the object 180 degrees about Y two times in three.
 */
using UnityEngine;

public class RandomYRotationCar : MonoBehaviour 
{
	void Start () 
	{
		int RandomNo = Random.Range (0, 3);
		if (RandomNo == 0)
			transform.Rotate (0, 180, 0);
		else if (RandomNo == 1)
			transform.Rotate (0, 0, 0);
		else
			transform.Rotate (0, 180, 0);
	}
}
