/*
 * Blows up the character. Explode hides the first child of the object two levels up and disables
 * its MainChar, then shakes the camera and kills every NPC-tagged object within 5 units.
 * ReturnMainMenu saves the session stats to PlayerPrefs and loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Kamikaze : MonoBehaviour {

	public Transform myCam;
	public SessionStats stats;

	void Start () {
		stats = GameObject.Find("Session").GetComponent<SessionStats>();
	}

	public void HideChar () {
		transform.parent.parent.GetChild(0).gameObject.SetActive (false);
		transform.parent.parent.GetComponent<MainChar> ().enabled = false;
	}

	public void Shake () {
		myCam.GetChild (0).GetComponent<MyCamera> ().Shake (0);
	}

	public void Kill () {
		GameObject[] npcs = GameObject.FindGameObjectsWithTag ("NPC");
		foreach (GameObject npc in npcs) {
			float dist = Vector2.Distance (transform.position, npc.transform.position);
			// Strict less-than: an NPC exactly 5 units away survives.
			if (dist < 5) {
				npc.GetComponent<NPC> ().Die (0);
			}
		}
	}

	public void Explode () {
		HideChar ();
		Shake ();
		Kill ();
	}

	public void ReturnMainMenu () {
		PlayerPrefs.SetInt ("killed", stats.killed);
		PlayerPrefs.SetInt ("injured", stats.injured);
		if (stats.objective) {
			PlayerPrefs.SetInt ("objective", 1);
		} else {
			PlayerPrefs.SetInt ("objective", 0);
		}
		PlayerPrefs.SetInt ("objects", stats.objects);

		PlayerPrefs.SetInt ("end", 1);
		SceneManager.LoadScene ("Menu");
	}
}
