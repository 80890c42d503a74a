/*
 * Shows released custom consoles one at a time, each with its sales chart, tech stats and
 * finances. OnEnable collects the hardware that is custom and has a releasestatus of 2 or more
 * into myhardware and starts at the first entry. leftar and rightar move position and call reset,
 * which passes the current entry to the chart handler and to doText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class AboutHardwareHandler : MonoBehaviour
{
	public TextMeshProUGUI[] txt;
	public int position;
	public Button left;
	public Button right;
	public _main globs;
	public TextMeshProUGUI[] statText;
	public TextMeshProUGUI[] allText;
	public Image consolePic;
	public Sprite[] platpics;

	/// <summary>
	/// A filtered list rebuilt on every enable; position indexes into it.
	/// </summary>
	public List<Project> myhardware = new List<Project> ();

	private void OnEnable()
	{
		globs = _main.vars ();
		position = 0;		
		ConsoleCSVHandler.me.Init ();		

		myhardware = new List<Project> ();
		for (int i = 0; i < globs.completedHardware.Count; i++) {
			if (globs.completedHardware [i].iscustom && globs.completedHardware [i].releasestatus >= 2) {
				myhardware.Add (globs.completedHardware [i]);
			}
		}

		// Runs before the empty check so both arrows are disabled when there is nothing to show:
		// position 0 fails both tests when Count - 1 is -1.
		Update ();

		if (myhardware.Count == 0) {
			transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
			transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
		} else {			
			transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
			transform.GetChild (0).GetChild (1).gameObject.SetActive (true);
		
			GetComponent<hardwareSaleChartHandler> ().go (myhardware [position]);

			doText (myhardware [position]);
		}
	}

	public void doText(Project t)
	{
		// Uses the same 28-day month and 336-day year as the game view.
		int start = t.startDate;
		int startyear = Mathf.FloorToInt (start / 336) + 1;
		int startmonth = Mathf.FloorToInt (start / 28) % 12 + 1;
		int startday = (start) % 28 + 1;
		allText [0].text = t.name;
		allText [1].text = "<size=15>M</size>" + startmonth + " <size=15>D</size>" + startday + " <size=15>Y</size>" + startyear;

		float expense = 0f;
		float income = 0f;
		for (int i = 0; i < t.expense.Count; i++) {
			expense += t.expense [i];
		}
		for (int i = 0; i < t.income.Count; i++) {
			income += t.income [i];
		}

		statText [0].text = t.TechLevel.ToString ("N0");
		statText [1].text = t.techlevels [0].ToString ("N0");
		statText [2].text = t.techlevels [1].ToString ("N0");
		statText [3].text = t.techlevels [2].ToString ("N0");

		// All expenses are summed and subtracted together with the cost. Example: income 200, cost
		// 120 and expenses 30 give 50, shown as $50.00K.
		float profit = income - (t.cost + expense);
		if (profit < 0f) {
			allText [2].text = LocalizationManager.GetTermTranslation ("Profit") + ": -$" + Mathf.Abs (income - (t.cost + expense)).ToString ("N2") + "K";
		} else {
			allText [2].text = LocalizationManager.GetTermTranslation ("Profit") + ": $" + (income - (t.cost + expense)).ToString ("N2") + "K";
		}
		allText [3].text = LocalizationManager.GetTermTranslation ("Revenue") + ": $" + income.ToString ("N2") + "K";
		allText [4].text = LocalizationManager.GetTermTranslation ("Expenses") + ": $" + expense.ToString ("N2") + "K";
		allText [5].text = LocalizationManager.GetTermTranslation ("Cost") + ": $" + t.cost.ToString ("N2") + "K";

		// platpics is indexed from platformtype 2, so type 2 uses entry 0; a type below 2 gives a
		// negative index and throws.
		consolePic.sprite = platpics[t.platformtype - 2];
	}

	/// <summary>
	/// Indexes myhardware at position directly, so the list must not be empty.
	/// </summary>
	public void reset()
	{		
		transform.GetChild (0).GetChild (0).gameObject.SetActive (true);

		GetComponent<hardwareSaleChartHandler> ().go (myhardware [position]);

		doText (myhardware [position]);
	}

	void Update()
	{
		if (position > 0) {
			left.interactable = true;
		} else {
			left.interactable = false;
		}

		if (position < myhardware.Count - 1) {
			right.interactable = true;
		} else {
			right.interactable = false;
		}
	}

	public void leftar()
	{
		if (position > 0) {
			position--; reset ();
		}
	}
	public void rightar() 
	{
		if (position < myhardware.Count - 1) {
			position++; reset ();
		}		
	}
}
