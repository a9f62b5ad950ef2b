/*
 * Pause menu buttons: SetPause freezes time with timeScale 0 and shows the first child panel, and
 * Continue undoes both. MainMenu saves session results to PlayerPrefs and loads Menu.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public SessionStats stats;
	public Sounds sounds;

	public void SetPause ()
	{
		sounds.Click ();
		Time.timeScale = 0;
		transform.GetChild (0).gameObject.SetActive (true);
	}

	public void Continue ()
	{
		sounds.Click ();
		Time.timeScale = 1;
		transform.GetChild (0).gameObject.SetActive (false);
	}

	public void MoreGames ()
	{
		sounds.Click ();
		Application.OpenURL ("www.studio.example");
	}

	public void MainMenu ()
	{
		sounds.Click ();
		// timeScale is global and outlives the scene load, so it must be restored first.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("killed", stats.killed);
		PlayerPrefs.SetInt ("injured", stats.injured);
		if (stats.objective) {
			PlayerPrefs.SetInt ("objective", 1);
		} else {
			PlayerPrefs.SetInt ("objective", 0);
		}
		PlayerPrefs.SetInt ("objects", stats.objects);
		PlayerPrefs.SetInt ("end", 1);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Menu");
	}
}
