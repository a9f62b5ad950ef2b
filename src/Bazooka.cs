/*
 * While enabled, hides the main hand object and shows it again on disable; any exception there is
 * swallowed.
 */
using UnityEngine;

public class Bazooka : MonoBehaviour {

	public Transform mainHand;
	public Transform bazookaHand;

	void OnEnable ()
	{
		try {
			mainHand.gameObject.SetActive (false);
		} catch {
		}
	}

	void OnDisable ()
	{
		try {
			mainHand.gameObject.SetActive (true);
		} catch {
		}
	}

	public void DisableAnimator ()
	{
		GetComponent<Animator> ().enabled = false;
	}
}
