/*
 * Switches its own object off when Explode is called or sent as a message.
 */
using UnityEngine;

public class MineCollider : MonoBehaviour {

	public void Explode ()
	{
		gameObject.SetActive (false);
	}
}
