/*
 * Drives a mech from either the arrow keys or the right/left flags that the UI methods Right,
 * Left, Cancel and Jump set. Update handles facing, the walk animation and jumping. FixedUpdate
 * moves the transform a fixed step each physics tick unless the animator is in Fall or WakeUp.
 * Contact with objects tagged Ground sets grounded, and landing replays Fall, which also pauses
 * horizontal movement until that state ends.
 */
using UnityEngine;

public class Mech : MonoBehaviour {

	public float speed;
	public float jumpForce;
	int hashWalk;
	public Animator anim;
	Vector3 initialScale;
	bool grounded;
	public bool right, left;

	// Use this for initialization
	void Start ()
	{
		hashWalk = Animator.StringToHash ("Walk");
		initialScale = transform.localScale;
	}

	void OnEnable ()
	{
		// Re-read on each enable from the first child, and WakeUp restarts so movement waits for
		// it to finish.
		anim = transform.GetChild (0).GetComponent<Animator> ();
		anim.Play ("WakeUp", 0, 0);
	}

	public void Right ()
	{
		if (this.enabled) {
			right = true;
			left = false;
			if (grounded) {
				anim.Play ("Walk", 0, 0);
			}
		}
	}

	public void Left ()
	{
		if (this.enabled) {
			right = false;
			left = true;
			if (grounded) {
				anim.Play ("Walk", 0, 0);
			}
		}
	}

	public void Cancel ()
	{
		if (this.enabled) {
			right = false;
			left = false;
			anim.SetBool (hashWalk, false);
		}
	}

	public void Jump ()
	{
		if (grounded && this.enabled) {
			anim.Play ("Jump", 0, 0);
			GetComponent<Rigidbody2D> ().AddForce (Vector2.up * jumpForce);
		}
	}

	// Update is called once per frame
	void Update () {

		//INPUT	
		if (Input.GetKey (KeyCode.RightArrow) || right) {
			// Facing right flips the x scale negative, so the default scale is the left-facing
			// pose.
			transform.localScale = new Vector3 (-initialScale.x, initialScale.y, initialScale.z);
			anim.SetBool (hashWalk, true);
		}
		if (Input.GetKey (KeyCode.LeftArrow) || left) {
			transform.localScale = initialScale;
			anim.SetBool (hashWalk, true);
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)) {
			if (grounded) {
				anim.Play ("Walk", 0, 0);
			}
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			anim.SetBool (hashWalk, false);
		}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			anim.SetBool (hashWalk, false);
		}
		if (grounded && Input.GetKeyDown (KeyCode.UpArrow)) {
			anim.Play ("Jump", 0, 0);
			GetComponent<Rigidbody2D> ().AddForce (Vector2.up * jumpForce);
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			anim.Play ("Sleep", 0, 0);
		}
	}

	void FixedUpdate ()
	{
		// speed is added once per physics step, so it is a distance per tick, not per second.
		if ((Input.GetKey(KeyCode.RightArrow) || right) && !anim.GetCurrentAnimatorStateInfo(0).IsName("Fall") && !anim.GetCurrentAnimatorStateInfo (0).IsName ("WakeUp")) {
			transform.position += new Vector3 (speed, 0);
		}
		if ((Input.GetKey (KeyCode.LeftArrow) || left) && !anim.GetCurrentAnimatorStateInfo(0).IsName("Fall") && !anim.GetCurrentAnimatorStateInfo (0).IsName ("WakeUp")) {
			transform.position += new Vector3 (-speed, 0);
		}
	}

	void OnCollisionStay2D (Collision2D col)
	{
		// Stay fires every frame of contact, and the !grounded check makes Fall play only on the
		// first frame after landing.
		if (col.gameObject.tag.Equals ("Ground") && !grounded) {
			try {
				grounded = true;
				anim.Play ("Fall", 0, 0);
			} catch {
				Debug.Log ("Error on mech fall");
			}
		}
	}

	void OnCollisionExit2D (Collision2D col)
	{
		if (col.gameObject.tag.Equals ("Ground")) {
			grounded = false;
		}
	}
}
