/*
 * Empty behaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class ZenmerexScript1 : MonoBehaviour {

	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}
}
