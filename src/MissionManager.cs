using UnityEngine;

public class MissionManager : MonoBehaviour {

	public int currentMission;

	// Use this for initialization
	void Start () {
		currentMission = PlayerPrefs.GetInt ("currentObjective");
	}
}
