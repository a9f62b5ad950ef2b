/*
 * One shop item for upgrades. Start loads its level from PlayerPrefs under its title. Select shows
 * title, description and the next price, and marks the level with green points. GUIManager charges
 * the money, then calls Upgrade, which raises the level up to 3 and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cell : MonoBehaviour {

	public string title,description;
	public int[] price;
	public int level;
	public Transform points;
	public int index;
	public Text titleTxt,descTxt,priceTxt;

	public GUIManager guiman;

	public Transform upgradeBtn;


	// Use this for initialization
	void Start () {

		// The title text is the save key; the two named titles start at level 1 when nothing is
		// saved.
		level = PlayerPrefs.GetInt (title);

		if (level == 0) {
			if (title.Equals ("KAMIKAZE BOMB") || title.Equals ("ROCKET LAUNCHER")) {
				level = 1;
			}
		}

		if (level >0) {
			transform.GetChild (0).GetComponent<Image> ().color = Color.white;
		}
	}
	
	public void Upgrade () {
		
		transform.GetChild (0).GetComponent<Image> ().color = Color.white;

		// Level stops at 3; price is indexed by level, so it needs entries for levels 0 to 2.
		if (level < 3) {
			level ++;
			PlayerPrefs.SetInt (title,level);
			Select ();
		}
}

	void SetPoints()
	{
		for (int x = 0; x < points.childCount; x++) {
			points.GetChild (x).GetComponent<Image> ().color = Color.black;
		}

		// Points past the level stay black; level must not exceed the number of point children.
		for (int x = 0; x < level; x++) {
			points.GetChild (x).GetComponent<Image> ().color = Color.green;
		}
	}

	public void Select()
	{
		titleTxt.text = title;
		descTxt.text = description;
		if (level == 3) {
			priceTxt.text = "MAX";
			upgradeBtn.gameObject.SetActive (false);
		} else {
			priceTxt.text = "$ " + price [level];
			upgradeBtn.gameObject.SetActive (true);
		}
		// Tells GUIManager which cell is selected, so its Upgrade charges this one.
		guiman.index = index;
		SetPoints ();
	}

	void OnGUI()
	{
		

	}
}
