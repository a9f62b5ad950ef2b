/*
 * Steers a fired missile and resolves its impact. Update moves it along its local right axis,
 * flipped by the sign of mainChar's x scale. It turns the missile while an arrow key is held or
 * while SetLeft or SetRight has set a flag. A collision with anything not tagged MainChar hides
 * and disables the missile and releases its explosion; ReturnCamera later puts both back under
 * their parents. NPC triggers passed along the way count kills toward missions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Missile : MonoBehaviour {

	public float speed;
	public MyCamera myCam;
	public Transform mainChar;
	public Transform explosion;
	public Transform myParent;
	Vector3 initialPos;

	public SessionStats stats;
	int npccounter;

	public Sounds sounds;

	bool left, right;

	void Start () {
		stats = GameObject.Find("Session").GetComponent<SessionStats>();
		initialPos = transform.localPosition;
	}

	void OnEnable () {
		transform.GetComponent<SpriteRenderer> ().enabled = true;
	}

	void Update () {
		// Speed is in units per second through deltaTime; a negative x scale on mainChar reverses
		// travel.
		transform.localPosition += transform.right * speed * Mathf.Sign(mainChar.localScale.x)* Time.deltaTime;

		if (Input.GetKey (KeyCode.LeftArrow) || left) {
			transform.Rotate (Vector3.forward, 1f);
		}
		if (Input.GetKey (KeyCode.RightArrow) || right) {
			transform.Rotate (Vector3.forward, -1f);
		}
	}

	private void OnCollisionEnter2D(Collision2D col) {
		if (!col.gameObject.tag.Equals("MainChar")) {
			sounds.StopMissile ();
			transform.GetComponent<SpriteRenderer> ().enabled = false;
			transform.GetChild (0).gameObject.SetActive (true);
			// Unparenting leaves the active explosion at the impact point; ReturnCamera reattaches
			// it.
			transform.GetChild (0).parent = null;
			this.enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;

			if (col.gameObject.name.StartsWith("Jet", System.StringComparison.Ordinal)) {
				myCam.target = col.transform;
			} else {
				Invoke ("ReturnCamera", 1);
			}

			// An impact within 4 units of mainChar also wrecks it: child 5 gets a random push of
			// 300 to 500 on each axis and a torque of 20 to 50, and the menu loads after 3
			// seconds.
			if (Vector2.Distance (transform.position, mainChar.transform.position) < 4) {
				myCam.mission4bool = true;
				mainChar.GetChild (0).gameObject.SetActive (false);
				mainChar.GetChild (4).gameObject.SetActive (true);
				mainChar.GetChild (5).gameObject.SetActive (true);
				mainChar.GetChild (5).GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (300, 500), Random.Range (300, 500)));
				mainChar.GetChild (5).GetComponent<Rigidbody2D> ().AddTorque (Random.Range (20, 50));
				Invoke ("ReturnMainMenu", 3);
			}

			myCam.Shake (1);
		}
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

	private void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag.Equals ("NPC")) {
			col.transform.GetComponent<NPC> ().MissileDie ();
			col.GetComponent<BoxCollider2D> ().enabled = false;
			npccounter++;
			stats.killed++;
			if (stats.curMission == 0) {
				stats.SetMissionDone ();
			}
			// npccounter counts only this missile's hits and is never reset here, so mission 5
			// finishes on its fifth NPC.
			if (npccounter == 5 && stats.curMission == 5) {
				stats.SetMissionDone ();
			}
		}
	}

	public void ReturnCamera () {
		myCam.target = mainChar;
		mainChar.GetComponent<MainChar> ().guiding = false;
		mainChar.GetChild(0).GetComponent<Animator>().enabled = true;
		mainChar.GetChild(0).GetComponent<Animator>().Play("Idle",0,0);
		explosion.gameObject.SetActive (false);
		explosion.parent = transform;
		explosion.localPosition = Vector3.zero;
		transform.parent = myParent;
		// A fixed local pose under myParent, so the next launch starts from the same spot.
		transform.localPosition = new Vector3 (7.9f, 0.87f, 0);
		transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 9.51f));

	}

	public void SetLeft () {
		left = true;
		right = false;
	}

	public void SetRight () {
		right = true;
		left = false;
	}

	public void Cancel () {
		right = false;
		left = false;
	}
}
