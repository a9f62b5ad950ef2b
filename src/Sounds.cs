/*
 * Plays each effect from an AudioSource on a fixed child index. The order is 0 click, 1 unlock, 2
 * missile and explosion, 3 kamikaze, 4 bike, 5 shoot and 6 a group of slice variants, so the
 * hierarchy must match.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public void Click ()
	{
		transform.GetChild (0).GetComponent<AudioSource> ().Play ();
	}

	public void Unlock ()
	{
		transform.GetChild (1).GetComponent<AudioSource> ().Play ();
	}

	public void Missile ()
	{
		transform.GetChild (2).GetComponent<AudioSource> ().Play ();
		transform.GetChild (2).GetChild (0).GetComponent<AudioSource> ().Play ();
	}

	public void StopMissile ()
	{
		transform.GetChild (2).GetComponent<AudioSource> ().Stop ();
		transform.GetChild (2).GetChild (0).GetComponent<AudioSource> ().Stop ();
	}

	public void Explode ()
	{
		// Shares the missile's source, so an explosion restarts that clip.
		transform.GetChild (2).GetComponent<AudioSource> ().Play ();
	}

	public void Kamikaze ()
	{
		transform.GetChild (3).GetComponent<AudioSource> ().Play ();
	}

	public void Bike ()
	{
		transform.GetChild (4).GetComponent<AudioSource> ().Play ();
	}

	public void StopBike ()
	{
		transform.GetChild (4).GetComponent<AudioSource> ().Stop ();
	}

	public void Shoot ()
	{
		transform.GetChild (5).GetComponent<AudioSource> ().Play ();
	}

	public void Slice ()
	{
		try {
			// Picks one of the first six children, 0–5; any failure is logged and ignored.
			transform.GetChild (6).GetChild (Random.Range (0, 6)).GetComponent<AudioSource> ().Play ();
		} catch {
			Debug.Log ("Slice error");
		}
	}
}
