/*
 * Follows a target with the camera's parent rig and checks mission goals when something explodes.
 * Update places the rig ahead of the target in its facing direction and clamps x. Shake takes a
 * weapon code, shakes the rig, breaks each Break-tagged object within 6 units and updates
 * counters. Some of those counters are static so NPC can read them. It calls
 * SessionStats.SetMissionDone when a counter matches curMission. ReturnMainMenu copies the session
 * stats to PlayerPrefs and loads Menu.
 */
using UnityEngine;

public class MyCamera : MonoBehaviour {

	public float offset;
	public float yoffset;
	public Transform target;
	public float clampMin, clampMax;
	float counter;
	public bool rotate;
	public SessionStats stats;
	int mission3Counter;
	public bool mission4bool;
	bool carCrashed;
	int cropscounter;
	public int dir = 1;
	/// <summary>
	/// Static, so shared with NPC, which increments spaceScientist and reads firePower; nothing in
	/// this class resets them.
	/// </summary>
	public static int platform, firePower, spaceScientist, gateCounter;

	void Start ()
	{
		stats = GameObject.Find ("Session").GetComponent<SessionStats> ();
		mission3Counter = 0;
	}

	// Update is called once per frame
	void Update () {
		// The offset takes its sign from the target's x scale times dir; for example, offset 2,
		// scale -1 and dir 1 put the rig 2 units left of the target.
		transform.parent.position = new Vector3 (target.position.x + offset * (Mathf.Sign(target.localScale.x) * dir), target.position.y + yoffset, transform.parent.position.z);
		transform.parent.position = new Vector3 (Mathf.Clamp (transform.parent.position.x, clampMin, clampMax), transform.parent.position.y, transform.parent.position.z);


	}

	public Transform beam, mainChar;
	public Sounds sounds;

	public void Shake (int wpn)
	{
		transform.parent.GetComponent<Animator> ().Play ("Shake", 0, 0);
		GameObject[] breaks = GameObject.FindGameObjectsWithTag ("Break");
		foreach (GameObject breakObj in breaks) {
			float dist = Vector2.Distance (transform.position, breakObj.transform.position);
			// Distance is measured from this camera's own position.
			if (dist < 6.0f) {
				sounds.Explode ();
				if (breakObj.name.Equals ("Car") && wpn == 1) {	
					carCrashed = true;
				}
				if (breakObj.name.Equals ("Crops")) {
					cropscounter++;
				}
				if (breakObj.name.Equals ("PoliceCar") && stats.curMission == 12) {
					stats.SetMissionDone ();
				}
				if (breakObj.name.Equals ("Blender") && stats.curMission == 16) {
					stats.SetMissionDone ();
				}
				if (breakObj.name.Equals ("FirePower")) {
					firePower++;
				}
				if (firePower == 2 && spaceScientist == 16 && stats.curMission == 18) {
					stats.SetMissionDone ();
				}
				if (breakObj.name.Equals ("FloatPlatform")) {
					platform++;
					breakObj.transform.GetChild (0).gameObject.SetActive (false);
					breakObj.transform.GetChild (1).gameObject.SetActive (true);
					breakObj.transform.GetChild (1).GetComponent<Rigidbody2D> ().AddTorque (Random.Range (20, 200));
				}
			
				if (platform == 8 && stats.curMission == 17) {
					stats.SetMissionDone ();
				}
				// Compares the first three characters of the name, so a name shorter than three
				// characters would throw.
				if (breakObj.name.Substring(0, 3).Equals ("Jet")) {
					for (int i = 0; i < 3; i++) {
						// Releases the first three children of the jet's parent as spinning
						// rigidbodies and disables the parent Animator so it no longer drives
						// them.
						breakObj.transform.parent.GetChild (i).gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
						breakObj.transform.parent.GetChild (i).GetComponent<Rigidbody2D> ().AddTorque (Random.Range (10, 50));
					}
					breakObj.transform.parent.GetComponent<Animator> ().enabled = false;

					if (stats.curMission == 14) {
						stats.SetMissionDone ();
					}
				}
				if (wpn == 8 && stats.curMission == 21) {
					stats.SetMissionDone ();
				}
				if (breakObj.gameObject.name.Equals ("Gate")) {
					gateCounter++;
				}
				if (gateCounter == 6 && stats.curMission == 22) {
					stats.SetMissionDone ();
				}
				// Every broken object counts toward stats.objects and the mission 3 tally,
				// whatever its name.
				stats.objects++;
				mission3Counter++;
				// Child 0 is the intact version and child 1 the broken one.
				breakObj.transform.GetChild (0).gameObject.SetActive (false);
				breakObj.transform.GetChild (1).gameObject.SetActive (true);
			}

		}
		// && binds tighter than ||, so these are four alternatives: mission 1 with weapon 0,
		// mission 3 after three breaks, mission 4 once mission4bool is set and a car was hit by
		// weapon 1, and mission 9 after four crops.
		if (stats.curMission == 1 && wpn == 0 || (stats.curMission == 3 && mission3Counter == 3) || (stats.curMission == 4 && mission4bool && carCrashed) || stats.curMission == 9 && cropscounter == 4) {
			stats.SetMissionDone ();
		}
		if (wpn == 8) {
			// The beam's local x must be within 3 units of its parent's origin.
			if (Mathf.Abs (beam.localPosition.x) <= 3.0f && stats.curMission == 24) {
				stats.SetMissionDone ();
				mainChar.GetChild (0).gameObject.SetActive (false);
				mainChar.GetChild (4).gameObject.SetActive (true);
				mainChar.GetChild (5).gameObject.SetActive (true);
				mainChar.GetChild (5).GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range(300, 500), Random.Range(300, 500)));
				mainChar.GetChild (5).GetComponent<Rigidbody2D> ().AddTorque (Random.Range (20, 50));
				// Invoke uses scaled time, so a pause delays the return.
				Invoke ("ReturnMainMenu", 3.0f);
			}
		}
	}

	/// <summary>
	/// Writes the keys that Results reads, and sets end to 1.
	/// </summary>
	public void ReturnMainMenu ()
	{
		PlayerPrefs.SetInt ("killed", stats.killed);
		PlayerPrefs.SetInt ("injured", stats.injured);
		if (stats.objective) {
			PlayerPrefs.SetInt ("objective", 1);
		} else {
			PlayerPrefs.SetInt ("objective", 0);
		}
		PlayerPrefs.SetInt ("objects", stats.objects);
		PlayerPrefs.SetInt ("end", 1);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Menu");
	}

}
