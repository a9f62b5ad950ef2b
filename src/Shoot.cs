using UnityEngine;

public class Shoot : MonoBehaviour {

	public int damage;
	public float speed;
	public Transform mainChar;

	// Unparenting keeps the bolt's own world scale, so it is turned the way the character faces
	// each time it is fired.
	void OnEnable () {
		transform.localScale = new Vector3 (Mathf.Sign (mainChar.localScale.x), 1, 1);
	}

	void Update () {
		transform.position += new Vector3 (speed * Mathf.Sign (transform.localScale.x) * Time.deltaTime, 0, 0);
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag.Equals ("NPC")) {
			col.GetComponent<NPC> ().Hit (damage, 2);
			gameObject.SetActive (false);
		}
	}
}
