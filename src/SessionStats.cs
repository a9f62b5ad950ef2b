/*
 * Holds session mission state: curMission is loaded on enable, and SetMissionDone flags success,
 * shows the banner and saves the flag.
 */
using UnityEngine;

public class SessionStats : MonoBehaviour {

	public bool objective;
	public int injured, killed, objects, curMission;
	public Transform missionComplete;

	void OnEnable ()
	{
		curMission = PlayerPrefs.GetInt ("currentObjective");
	}

	public void SetMissionDone ()
	{
		objective = true;
		missionComplete.gameObject.SetActive (true);
		PlayerPrefs.SetInt ("objective", 1);
	}

}
