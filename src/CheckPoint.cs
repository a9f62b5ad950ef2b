/*
 * Holds an integer index for a checkpoint object; it has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPoint : MonoBehaviour {

	public int index;


}
