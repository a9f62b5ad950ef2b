/*
 * Pushes a 2D bike left or right with a horizontal force each physics step, flipping its x scale
 * to face the travel direction, and kills NPCs it touches while ridden.
 */
using UnityEngine;

public class Bike : MonoBehaviour {

	public bool right, left;
	public float speed;

	public SessionStats stats;

	public bool riding;

	// Use this for initialization
	void Start () {


		// Needs a scene object named "Session" carrying SessionStats.
		stats = GameObject.Find ("Session").GetComponent<SessionStats> ();
	}

	public void SetLeft()
	{
		left = true;
		right = false;
	}

	public void SetRight()
	{
		left = false;
		right = true;
	}

	public void Cancel()
	{
		right = false;
		left = false;
	}


	void FixedUpdate () {

		// SetLeft and SetRight each clear the other flag, so at most one force applies; Cancel
		// stops both.
		if (right) {
			transform.localScale = Vector3.one;
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (speed, 0));
		}

		if (left) {
			transform.localScale = new Vector3 (-1, 1, 1);
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-speed, 0));
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag.Equals ("NPC") && riding) {
			col.gameObject.GetComponent<NPC> ().Die (10);

			// A ridden hit on an NPC completes the mission only when mission 2 is current.
			if (stats.curMission == 2) {
				stats.SetMissionDone ();
			}
		}
	}
}
