/*
 * Lets the player cycle through head and body sprite sets and applies the chosen set to a jointed
 * character, either as UI Images in the menu or as SpriteRenderers in game. Start restores the
 * saved indices from PlayerPrefs and applies them. NextHead and NextBody advance an index, wrap it
 * and reapply. SetHead and SetBody assign the sprites and save the index, so the choice carries
 * over to the next Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Avatar : MonoBehaviour {

	/// <summary>
	/// corpo and every limb array are read with the same bodyIndex, so each needs at least
	/// corpo.Length entries; head has its own index.
	/// </summary>
	public Sprite[] head, corpo, forearm, arm, hand, handBack , armBack, coxa, foot;

	int headIndex, bodyIndex;

	public Transform headObj, bodyObj, coxaRObj, coxaLObj, footLObj, footRObj, armObj, armBackObj, handObj,
	 handBackObj, foreArmRObj, foreArmLObj;

	public bool menu;

	public Sounds sounds;

	// Use this for initialization
	public void Start () {

		// GetInt returns 0 for a missing key, so a first run shows the first head and body.
		bodyIndex = PlayerPrefs.GetInt ("bodyindex");
		headIndex = PlayerPrefs.GetInt ("headindex");

		SetBody ();
		SetHead ();

	}

	public void NextHead()
	{
		headIndex ++;

		sounds.Click ();

		// Wraps around: with 3 heads, index 2 becomes 3 and is reset to 0.
		if (headIndex == head.Length) {
			headIndex = 0;
		}

		SetHead ();
	}

	public void NextBody()
	{
		bodyIndex ++;

		sounds.Click ();

		if (bodyIndex == corpo.Length) {
			bodyIndex = 0;
		}

		SetBody ();
	}

	public void SetHead()
	{
		// menu picks the component type: Image on a UI canvas, SpriteRenderer in the scene; the
		// objects must carry the matching component.
		if (menu) {
			headObj.GetComponent<Image> ().sprite = head [headIndex];
			PlayerPrefs.SetInt("headindex",headIndex);
		} else {
			headObj.GetComponent<SpriteRenderer> ().sprite = head [headIndex];
			PlayerPrefs.SetInt("headindex",headIndex);
		}
	}

	public void SetBody()
	{
		if (menu) {
			bodyObj.GetComponent<Image> ().sprite = corpo [bodyIndex];

			// Both thighs, both feet and both forearms get the same sprite; only arm, hand and
			// their back versions differ.
			coxaRObj.GetComponent<Image> ().sprite = coxa [bodyIndex];
			coxaLObj.GetComponent<Image> ().sprite = coxa [bodyIndex];

			footLObj.GetComponent<Image> ().sprite = foot [bodyIndex];
			footRObj.GetComponent<Image> ().sprite = foot [bodyIndex];

			armObj.GetComponent<Image> ().sprite = arm [bodyIndex];
			armBackObj.GetComponent<Image> ().sprite = armBack [bodyIndex];

			handObj.GetComponent<Image> ().sprite = hand [bodyIndex];
			handBackObj.GetComponent<Image> ().sprite = handBack [bodyIndex];

			foreArmLObj.GetComponent<Image> ().sprite = forearm [bodyIndex];
			foreArmRObj.GetComponent<Image> ().sprite = forearm [bodyIndex];

			PlayerPrefs.SetInt("bodyindex",bodyIndex);
		} else {
			bodyObj.GetComponent<SpriteRenderer> ().sprite = corpo [bodyIndex];

			coxaRObj.GetComponent<SpriteRenderer> ().sprite = coxa [bodyIndex];
			coxaLObj.GetComponent<SpriteRenderer> ().sprite = coxa [bodyIndex];

			footLObj.GetComponent<SpriteRenderer> ().sprite = foot [bodyIndex];
			footRObj.GetComponent<SpriteRenderer> ().sprite = foot [bodyIndex];

			armObj.GetComponent<SpriteRenderer> ().sprite = arm [bodyIndex];
			armBackObj.GetComponent<SpriteRenderer> ().sprite = armBack [bodyIndex];

			handObj.GetComponent<SpriteRenderer> ().sprite = hand [bodyIndex];
			handBackObj.GetComponent<SpriteRenderer> ().sprite = handBack [bodyIndex];

			foreArmLObj.GetComponent<SpriteRenderer> ().sprite = forearm [bodyIndex];
			foreArmRObj.GetComponent<SpriteRenderer> ().sprite = forearm [bodyIndex];

			PlayerPrefs.SetInt("bodyindex",bodyIndex);

		}
	}
}
