/*
 * Meant as an animation event: StepKill kills, with weapon code 12, every live NPC (life above -1)
 * within 3 units, and completes mission 8 on any such kill.
 */
using UnityEngine;

public class MechAnimFunctions : MonoBehaviour {

	public SessionStats stats;

	void Start ()
	{
		stats = GameObject.Find ("Session").GetComponent<SessionStats> ();
	}

	public void StepKill ()
	{
		GameObject[] npcs = GameObject.FindGameObjectsWithTag ("NPC");
		foreach (GameObject npc in npcs) {
			float dist = Vector2.Distance (transform.position, npc.transform.position);
			if (dist < 3.0f && npc.GetComponent<NPC> ().life > -1) {
				if (stats.curMission == 8) {
					stats.SetMissionDone ();
				}
				npc.GetComponent<NPC> ().Die (12);
			}
		}
	}
}
