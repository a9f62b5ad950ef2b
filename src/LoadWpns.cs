/*
 * Hides weapon buttons for weapons not yet bought. At start each weapon's saved level is read by
 * its name. If it is 0, the child at the matching index and that child's first child become
 * transparent and stop taking clicks.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoadWpns : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Children 2 to 8 pair with the listed keys; children 0 and 1 are never checked, so they
		// stay usable.
		if (PlayerPrefs.GetInt ("ASSAULT GUN") == 0) {
			SetDisabled (2);
		}

		if (PlayerPrefs.GetInt ("GEL CANNON") == 0) {
			SetDisabled (3);
		}

		if (PlayerPrefs.GetInt ("SENTRY GUN") == 0) {
			SetDisabled (4);
		}

		if (PlayerPrefs.GetInt ("DRONE") == 0) {
			SetDisabled (5);
		}

		if (PlayerPrefs.GetInt ("MINE") == 0) {
			SetDisabled (6);
		}

		if (PlayerPrefs.GetInt ("POWER GLOVE") == 0) {
			SetDisabled (7);
		}

		if (PlayerPrefs.GetInt ("SATELITE BEAM ") == 0) {
			SetDisabled (8);
		}

	}

	void SetDisabled(int index)
	{
		// Alpha 0 hides the image, and turning off raycastTarget lets taps pass through to
		// whatever lies underneath.
		transform.GetChild (index).GetComponent<Image> ().color = new Color (0, 0, 0, 0);
		transform.GetChild(index).GetComponent<Image>().raycastTarget=false;

		transform.GetChild (index).GetChild (0).GetComponent<Image>().raycastTarget=false;
		transform.GetChild (index).GetChild (0).GetComponent<Image> ().color = new Color (0, 0, 0, 0);

	}
}
