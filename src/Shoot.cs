using UnityEngine;

public class Shoot : MonoBehaviour {

	public int damage;

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag.Equals ("NPC")) {
			col.GetComponent<NPC> ().Hit (damage, 2);
			gameObject.SetActive (false);
		}
	}
}
