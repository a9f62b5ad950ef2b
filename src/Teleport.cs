/*
 * Only stores two Inspector-assigned Transform references and defines no behaviour.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {

	public Transform target;
	public Transform x;
}
