/*
 * When the jet hits ground, shakes the camera, shows child 2 instead of child 0, and kills every
 * NPC within 5 units. Two seconds later it returns the camera to the main character and calls the
 * missile's ReturnCamera.
 */
using UnityEngine;

public class Jet : MonoBehaviour {

	public MyCamera myCam;

	public Transform mainChar;

	public Missile missile;

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag.Equals ("Ground")) {
			myCam.Shake (11);
			// Invoke looks the method up by name, so renaming ReturnCamera breaks this call.
			Invoke ("ReturnCamera", 2);
			transform.GetChild (2).gameObject.SetActive (true);
			transform.GetChild (0).gameObject.SetActive (false);


			GameObject[] npcs = GameObject.FindGameObjectsWithTag ("NPC");

			foreach (GameObject npc in npcs) {
				float dist = Vector2.Distance (transform.position, npc.transform.position);

				if (dist < 5) {
					npc.GetComponent<NPC> ().Die (11);
				}
			}
		}
	}

	void ReturnCamera()
	{
		myCam.target = mainChar;
		missile.ReturnCamera ();
	}
}
