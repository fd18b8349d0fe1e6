/*
 * Sets a random yaw from 0 to 359 degrees, keeping X and Z.
 */
using UnityEngine;

public class RandomYRotation : MonoBehaviour 
{


	void Start () 
	{
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Random.Range(0,360), transform.rotation.eulerAngles.z);
	}
}
