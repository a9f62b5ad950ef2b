/*
 * Fills the objective list UI from PlayerPrefs. On enable it hides all entries, reads the saved
 * index, and either advances it when the last run succeeded or redisplays it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour {

	public string[] description;
	public int current;
	public Transform items;

	void Start ()
	{
	

	}

	void OnEnable ()
	{
		HideAll ();

		current = PlayerPrefs.GetInt ("currentObjective");

		if (PlayerPrefs.GetInt ("objective") == 1) {
			SetNext ();
		} else {
			SetObjective ();
		}
	}

	void HideAll ()
	{
		for (int i = 0; i < items.childCount; i++) {
			items.GetChild (i).GetChild (0).gameObject.SetActive (false);
			items.GetChild (i).GetChild (2).gameObject.SetActive (false);
		}

	}

	public void SetObjective ()
	{
		Debug.Log ("objective seted " + PlayerPrefs.GetInt ("currentObjective"));
		int desc = 0;
		// Row i shows description[current - i], so the newest objective is on top; for example,
		// current 2 fills rows 0,1,2 with descriptions 2,1,0.
		for (int i = 0; i <= current; i++) {
			desc = current - i;
			items.GetChild (i).GetChild (0).GetComponent<Text> ().text = "" + description [desc];
			items.GetChild (i).GetChild (0).gameObject.SetActive (true);
			if (i > 0) {
				items.GetChild (i).GetChild (2).gameObject.SetActive (true);
			} else {
				items.GetChild (i).GetChild (1).gameObject.SetActive (true);
			}

		}
	}

	public void SetNext ()
	{
		current++;
		// Indices wrap after 31, so description needs entries up to current.
		if (current > 31) {
			current = 0;
		}
		PlayerPrefs.SetInt ("currentObjective", current);

		// Clearing the flag stops the next enable from advancing again.
		PlayerPrefs.SetInt ("objective", 0);

		SetObjective ();

	}

}
