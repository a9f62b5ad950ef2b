/*
 * Activate plays the target Animator's Open state.
 */
using UnityEngine;

public class Switch : MonoBehaviour {

	public Transform target;

	public void Activate ()
	{
		target.GetComponent<Animator> ().Play ("Open");
	}
}
