/*
 * Runs the main menu. The To methods switch between start, upgrade, character, objectives and end
 * panels, with a click sound on each. Play loads the Main scene. Start loads saved money, or a
 * large test amount, and shows the end panel once when the saved end flag is set. It also requests
 * an interstitial ad, which GameOver shows if it has loaded. Upgrade buys the Cell that
 * Cell.Select last stored in index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GUIManager : MonoBehaviour {

	public Transform startScreen, upgrade, character,endScreen, objectives;
	public int index;
	public Transform cells;
	public int money;
	public UnityEngine.UI.Text moneyTxt;
	public bool test;

	//google ad
	private GoogleMobileAds.Api.InterstitialAd interstitial;

	public Sounds sounds;

	// Use this for initialization
	void Start () {

		money = PlayerPrefs.GetInt ("money");

		// The test amount is also what Upgrade spends and saves, so it persists after a purchase.
		if (test) {
			money = 999999;
		}

		moneyTxt.text = "$" + money;

		// The flag is cleared as soon as it is read, so the end panel shows once per set.
		if (PlayerPrefs.GetInt ("end") == 1) {
			PlayerPrefs.SetInt ("end", 0);
			startScreen.gameObject.SetActive (false);
			endScreen.gameObject.SetActive (true);
		}

		RequestInterstitial ();
	}

	void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		interstitial = new GoogleMobileAds.Api.InterstitialAd (adUnitId);

		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	public void GameOver()
	{
	   	// If the ad has not finished loading, nothing is shown.
	   	if (interstitial.IsLoaded ()) {
	       	interstitial.Show ();
	   	}		
	}

	public void ToUpgrades () {
		Click ();
		startScreen.gameObject.SetActive (false);
		upgrade.gameObject.SetActive (true);
		endScreen.gameObject.SetActive (false);
		character.gameObject.SetActive (false);
		moneyTxt.text = "$" + money;
	}

	public void ToCharacter()
	{
		Click ();
		character.gameObject.SetActive (true);
		upgrade.gameObject.SetActive (false);
		startScreen.gameObject.SetActive (false);
	}

	public void ToMainMenu()
	{
		Click ();
		character.gameObject.SetActive (false);
		upgrade.gameObject.SetActive (false);
		startScreen.gameObject.SetActive (true);
		endScreen.gameObject.SetActive (false);
		objectives.gameObject.SetActive (false);
	}

	public void ToObjectives()
	{
		Click ();
		objectives.gameObject.SetActive (true);
		startScreen.gameObject.SetActive (false);
		character.gameObject.SetActive (false);
	}

	public void Play()
	{
		Click ();
		SceneManager.LoadScene ("Main");
	}

	public void Upgrade()
	{
		int level = cells.GetChild (index).GetComponent<Cell> ().level;

		int price = cells.GetChild (index).GetComponent<Cell> ().price [level];

		// Money must be strictly above the price: with 100 and a price of 100 the purchase is
		// refused.
		if (money > price) {

			sounds.Unlock ();

			money -= price;
			moneyTxt.text = "$" + money;
			cells.GetChild (index).GetComponent<Cell> ().Upgrade ();
			PlayerPrefs.SetInt ("money", money);
		}
	}

	void Click()
	{
		sounds.Click ();
	}

	public void MoreGames()
	{
		Click ();
		Application.OpenURL ("www.studio.example");
	}

	void OnGUI()
	{

	}
}
