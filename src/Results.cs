/*
 * Results screen. On enable it reads the last session's stats from PlayerPrefs and shows them. It
 * then computes income, adds it to GUIManager money and saves the total under the money key.
 * RiseIncome pays out after a short delay, and Skip pays out at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Results : MonoBehaviour {

	public int income;

	public Text incomeTxt;

	public GUIManager guiman;

	public Text moneyTxt;

	public int nKilled, nInjured, nObjects, objectiveDone;

	public Text killed, injured, objects, objective;

	public Transform skipBtn, continueBtn;

	void OnEnable ()
	{
		moneyTxt.text = "$" + guiman.money;
		//Roll stats from playerprefs
		nKilled = PlayerPrefs.GetInt ("killed");
		nInjured = PlayerPrefs.GetInt ("injured");
		nObjects = PlayerPrefs.GetInt ("objects");
		killed.text = "" + nKilled;
		injured.text = "" + nInjured;
		objects.text = "" + nObjects;
		//Roll mission from playerprefs
		objectiveDone = PlayerPrefs.GetInt ("objective");
		if (objectiveDone == 1) {
			objective.text = "SUCESS";
		} else {
			objective.text = "FAILED";
		}

		//Calc income
		income = objectiveDone * 1000 + nInjured * 50 + (nObjects + nKilled) * 100;
		StartCoroutine (RiseIncome ());

	}

	IEnumerator RiseIncome ()
	{
		// Skip calls StopAllCoroutines, so pressing it during this delay cancels this payout and
		// Skip pays instead.
		yield return new WaitForSeconds (0.001f);

		incomeTxt.text = "$" + income;
		guiman.money += income;
		PlayerPrefs.SetInt ("money", guiman.money);
		moneyTxt.text = "$" + guiman.money;
		skipBtn.gameObject.SetActive (false);
		continueBtn.gameObject.SetActive (true);
	}

	public void Skip ()
	{
		StopAllCoroutines ();
		skipBtn.gameObject.SetActive (false);
		continueBtn.gameObject.SetActive (true);
		incomeTxt.text = "$" + income;
		guiman.money += income;
		PlayerPrefs.SetInt ("money", guiman.money);
		moneyTxt.text =  "$" + guiman.money;
	}
}
