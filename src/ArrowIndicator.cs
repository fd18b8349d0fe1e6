using UnityEngine;

/// <summary>
/// Turns the arrow toward the mission's finish (Dealer2) when it is set, else toward its target
/// (Dealer1), and hides it when neither is set.
/// </summary>
public class ArrowIndicator : MonoBehaviour {

	public Transform Dealer1;
	public Transform Dealer2;
	public GameObject Arrow;

	private void Update () {
		Transform Target = Dealer2 ? Dealer2 : Dealer1;
		Arrow.SetActive(Target);
		if(Target)
		{
			Arrow.transform.LookAt(Target);
		}
	}
}
