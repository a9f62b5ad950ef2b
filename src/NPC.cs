/*
 * A character that can walk, be held by a magnet, take damage and die, and that counts kills
 * toward mission goals. Hit lowers life and calls Die at zero. Die, MissileDie and mine triggers
 * update static counters and SessionStats. A life of -1 marks the character dead, and Die does
 * nothing once it is set. The static counters are shared by all NPCs and with MyCamera, and this
 * class never resets them.
 */
using UnityEngine;
using System.Collections;

public class NPC : MonoBehaviour {

	/// <summary>
	/// Above -1 means alive; Die and the mine trigger both test life &gt; -1.
	/// </summary>
	public float life;
	public Transform splat;
	public bool walking;
	public float speed;
	public bool magnet;
	public Transform mangetPoint;
	/// <summary>
	/// Chosen once in Start and used only while magnet is set.
	/// </summary>
	float randX, randY, randRot;
	int timeWalk;
	public static int minecounter, kamikaze, scientist, dronekills, sentryGunKills, mutOrCybCounter, soldierKills, magnetCount, speedsterCount, jetCount;
	public SessionStats stats;
	public bool redshirtguy;
	public bool mutantOrCyborg;
	public bool soldier;
	public bool city;
	public Sounds sounds;

	public void Die (int wpn)
	{
		// The guard makes repeated Die calls, such as from a mine and from the loop, count a death
		// only once.
		if (life > -1) {
			sounds.Slice ();
			stats.killed++;
			if (wpn == 0) {
				kamikaze++;
				if (stats.curMission == 1) {
					stats.SetMissionDone ();
				}
			}
			if (kamikaze == 4 && stats.curMission == 10) {
				stats.SetMissionDone ();
			}
			if (this.gameObject.name.Equals ("Scientist")) {
				scientist++;
			}
			if (scientist == 10 && stats.curMission == 11) {
				stats.SetMissionDone ();
			}
			// Drone kills count only while mission 13 is active.
			if (wpn == 5 && stats.curMission == 13) {
				dronekills++;

			}
			if (dronekills == 3 && stats.curMission == 13) {
				stats.SetMissionDone ();
			}
			if (redshirtguy && stats.curMission == 6) {
				stats.SetMissionDone ();
			}
			// objects is incremented by MyCamera.Shake, so mission 15 needs both kills and breaks.
			if (stats.killed >= 6 && stats.objects >= 6 && stats.curMission == 15) {
				stats.SetMissionDone ();
			}
			if (this.gameObject.name.Equals ("SpaceScientist")) {
				MyCamera.spaceScientist++;
			}
			if (MyCamera.spaceScientist >= 16 && stats.curMission == 18 && MyCamera.firePower == 2) {
				stats.SetMissionDone ();
			}
			if (redshirtguy && stats.curMission == 6) {
				stats.SetMissionDone ();
			}

			if (wpn == 4) {
				sentryGunKills++;
			}
			// minecounter is raised in OnTriggerEnter2D for each NPC a mine kills.
			if (minecounter >= 8 && sentryGunKills >= 4 && stats.curMission == 19) {
				stats.SetMissionDone ();
			}
			if (mutantOrCyborg) {
				mutOrCybCounter++;
			}
			if (mutOrCybCounter >= 14 && stats.curMission == 20) {
				stats.SetMissionDone ();
			}
			if (soldier) {
				soldierKills++;
			}
			if (soldierKills == 10 && stats.curMission == 23) {
				stats.SetMissionDone ();
			}
			// Mission 30 needs the tenth soldier kill to come from weapon 12, the code StepKill
			// uses.
			if (soldierKills == 10 && stats.curMission == 30 && wpn == 12) {
				stats.SetMissionDone ();
			}
			if (wpn == 10) {
				speedsterCount++;
			}
			if (speedsterCount >= 20 && stats.curMission == 28) {
				stats.SetMissionDone ();
			}
			if (wpn == 11) {
				jetCount++;
			}
			if (jetCount >= 3 && stats.curMission == 29) {
				stats.SetMissionDone ();
			}
			if (city && stats.killed >= 34 && stats.curMission == 31) {
				stats.SetMissionDone ();
			}
			// Set before the visuals so that any call made during teardown fails the guard.
			life = -1;
			transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
			// The int overload of Random.Range excludes the upper bound, so with 3 parts it picks
			// 0–2; the group needs at least one child.
			int rand = Random.Range (0, transform.GetChild (0).GetChild (1).childCount);
			transform.GetChild (0).GetChild (1).GetChild (rand).gameObject.SetActive (true);
			transform.GetChild (0).GetChild (1).GetChild (rand).GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (100, 200), Random.Range (100, 300)));
			transform.GetChild (0).GetChild (1).GetChild (rand).GetComponent<Rigidbody2D> ().AddTorque (Random.Range (20, 50));
			// Turning the object off and on restarts the splat effect.
			splat.gameObject.SetActive (false);
			splat.gameObject.SetActive (true);
			GetComponent<BoxCollider2D> ().enabled = false;
			walking = false;
		}
	}

	/// <summary>
	/// Unlike Die, it checks no life guard, adds nothing to stats.killed, and plays a Die animation
	/// instead of releasing a part.
	/// </summary>
	public void MissileDie()
	{
		life = -1;
		sounds.Slice ();
		splat.gameObject.SetActive (false);
		splat.gameObject.SetActive (true);
		GetComponent<BoxCollider2D> ().enabled = false;
		transform.GetChild (0).GetComponent<Animator> ().Play ("Die", 0, 0);
		walking = false;
		if (redshirtguy && stats.curMission == 6) {
			stats.SetMissionDone ();
		}
		if (this.gameObject.name.Equals ("Scientist")) {
			scientist++;
		}
		if (scientist == 10 && stats.curMission == 11) {
			stats.SetMissionDone ();
		}
		if (stats.killed >= 6 && stats.objects >= 6 && stats.curMission == 15) {
			stats.SetMissionDone ();
		}
		if (this.gameObject.name.Equals ("SpaceScientist")) {
			MyCamera.spaceScientist++;
		}
		if (MyCamera.spaceScientist >= 16 && stats.curMission == 18 && MyCamera.firePower == 2) {
			stats.SetMissionDone ();
		}
		if (mutantOrCyborg) {
			mutOrCybCounter++;
		}
		if (mutOrCybCounter >= 14 && stats.curMission == 20) {
			stats.SetMissionDone ();
		}
		if (soldier) {
			soldierKills++;
		}
		if (soldierKills == 10 && stats.curMission == 23) {
			stats.SetMissionDone ();
		}
		if (stats.killed == 5 && stats.curMission == 27) {
			stats.SetMissionDone ();
		}
	}

	public void Hit (float damage, int wpn)
	{
		// Every hit counts as an injury, including the one that kills.
		stats.injured++;
		life -= damage;
		splat.gameObject.SetActive (false);
		splat.gameObject.SetActive (true);
		// Clamped to 0 so that Die's life > -1 guard passes.
		if (life <= 0) {
			life = 0;
			Die (wpn);
		}
	}

	// Use this for initialization
	void Start ()
	{
		stats = GameObject.Find ("Session").GetComponent<SessionStats> ();
		if (soldier) {
			transform.GetChild (0).GetComponent<Animator> ().Play ("SoldierIdle", 0, 0);
		} else {
			transform.GetChild (0).GetComponent<Animator> ().Play ("Idle", 0, 0);			
		}
		if (walking) {
			// The int overload of Random.Range gives 3 to 9 seconds between turns.
			timeWalk = Random.Range (3, 10);
			StartCoroutine (WalkCycle ());
			if (soldier) {
				transform.GetChild (0).GetComponent<Animator> ().Play ("SoldierWalk");
			} else {
				transform.GetChild (0).GetComponent<Animator> ().Play ("Walk");
			}
		}
		randX = Random.Range (-1.0f, 1.0f);
		randY = Random.Range (-1.0f, 1.0f);
		// The int overload of Random.Range gives -3 to 2 degrees of spin per physics step.
		randRot = Random.Range (-3, 3);
	}

	IEnumerator WalkCycle ()
	{
		while (true) {
			// Flips direction each interval and ends once the NPC stops walking or is held by the
			// magnet; SetMagnet(false) restarts it.
			yield return new WaitForSeconds (timeWalk);

			if (walking && !magnet) {
				transform.localScale = new Vector3 (transform.localScale.x * -1, 1, 1);
			} else {
				yield break;
			}
		}
	}

	void FixedUpdate ()
	{
		if (walking && !magnet) {
			transform.position += new Vector3 (speed * Mathf.Sign (transform.localScale.x), 0, 0);
		} else if (magnet) {
			// The factor deltaTime*10 eases the NPC toward the magnet point plus its random offset
			// rather than snapping it there.
			transform.position = Vector3.Lerp (transform.position, mangetPoint.position + new Vector3 (randX, randY, 0), Time.deltaTime * 10.0f);
			transform.Rotate (new Vector3 (0, 0, randRot));
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		// Kills each live NPC within 6 units with weapon code 99, which includes this one if it is
		// tagged NPC. The later Die(99) is then ignored by the guard.
		if (col.gameObject.tag.Equals ("Mine")) {
			GameObject[] npcs = GameObject.FindGameObjectsWithTag ("NPC");
			foreach (GameObject npc in npcs) {
				float dist = Vector2.Distance (transform.position, npc.transform.position);
				if (dist < 6.0f && npc.GetComponent<NPC> ().life > -1) {
					minecounter++;
					if (minecounter == 2 && stats.curMission == 7) {
						stats.SetMissionDone ();
					}
					npc.transform.GetComponent<NPC> ().Die (99);
				}
			}
			col.GetComponent<MineCollider> ().Explode ();
			Die (99);
		}


	}

	public void SetMagnet (bool value)
	{
		// magnetCount rises only when the magnet goes from off to on, and mission 25 completes at
		// 10.
		if (!magnet && value) {
			magnetCount++;
			if (magnetCount >= 10 && stats.curMission == 25) {
				stats.SetMissionDone ();
			}

		}
		magnet = value;
		if (magnet) {
			transform.GetChild (0).GetComponent<Animator> ().Play ("Magnet", 0, 0);
		} else {
			// Each release decrements the count, so it tracks NPCs currently held.
			magnetCount--;
			if (walking) {
				StartCoroutine (WalkCycle ());
				transform.GetChild (0).GetComponent<Animator> ().Play ("Walk");
			} else {
				transform.GetChild (0).GetComponent<Animator> ().Play ("Idle", 0, 0);
			}
			// Restores upright rotation and normal physics, undoing what the ground collision set.
			transform.rotation = Quaternion.Euler (Vector3.zero);
			GetComponent<BoxCollider2D> ().isTrigger = false;
			GetComponent<Rigidbody2D> ().isKinematic = false;

		}

	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag.Equals ("Ground")) {
			// On landing the NPC becomes a kinematic trigger, so it moves only through its
			// transform.
			GetComponent<BoxCollider2D> ().isTrigger = true;
			GetComponent<Rigidbody2D> ().isKinematic = true;
			
		}
	}

}
