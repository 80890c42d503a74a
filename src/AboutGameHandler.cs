/*
 * Shows the details of one finished game at a time from the completed-games list and lets the
 * player page through them. OnEnable builds a name-to-sprite lookup from piclist and starts on the
 * newest entry. leftar and rightar move the shared position index and call reset, which redraws
 * the same fields. Both paths fill the txt labels, the stat boxes, up to three platform slots and
 * the profit chart on the same GameObject. Update keeps each arrow button enabled only while there
 * is a game in that direction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ArabicSupport;
using I2.Loc;




public class AboutGameHandler : MonoBehaviour
{
	/// <summary>
	/// Three slots, one per platform index of a project; each has an Image as child 0 and a
	/// TextMeshProUGUI as child 1.
	/// </summary>
	public GameObject[] platforms;
	public _main globs;
	/// <summary>
	/// Index into globs.completedVideoGames of the game shown; leftar and rightar keep it between 0
	/// and Count - 1.
	/// </summary>
	public int position;
	public Button left;
	public Button right;

	public StatPointBoxesUI stats;
	/// <summary>
	/// Labels by index: 0 name, 1 start date, 2 engine, 3 genres, 4 themes, 5 score, 6 profit, 7
	/// cost.
	/// </summary>
	public TextMeshProUGUI[] txt;

	public Sprite[] piclist;
	public Dictionary<string, Sprite> dict;
	public Sprite blank;

    private void OnEnable()
    {
		globs = _main.vars ();
		ConsoleCSVHandler.me.Init ();
		dict = null;
		// Rebuilt on every enable. Sprite names in piclist must be unique, since Add throws on a
		// repeated key.
		dict = new Dictionary<string, Sprite> ();
		for (int i = 0; i < piclist.Length; i++) {
			dict.Add (piclist[i].name, piclist[i]);
		}

		// With no finished games, the detail panel and the chart are hidden and no other field is
		// filled in.
		if (globs.completedVideoGames.Count == 0) {
			transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
			GetComponent<GameProfitChartManagerV2> ().grph.gameObject.SetActive (false);
		} else {
			// Slots start hidden so that the platform loop below shows only the platforms this
			// project uses.
			platforms [0].SetActive (false);
			platforms [1].SetActive (false);
			platforms [2].SetActive (false);

			GetComponent<GameProfitChartManagerV2> ().grph.gameObject.SetActive (true);
			transform.GetChild (0).GetChild (0).gameObject.SetActive (true);

			// Starts on the newest game, which is the last entry in the list.
			position = globs.completedVideoGames.Count - 1;
			// Called directly so the arrow buttons match the new position in the same frame.
			Update ();
			txt [0].text = globs.completedVideoGames[position].name;

			// Dates are day counts on a 28-day month and 336-day year (12 x 28), shown from 1.
			// Example: startDate 400 gives year 2, month 3, day 9. The floor comes after the
			// integer division, so it has no effect.
			int startyear = Mathf.FloorToInt (globs.completedVideoGames [position].startDate / 336) + 1;
			int startmonth = Mathf.FloorToInt (globs.completedVideoGames [position].startDate / 28) % 12 + 1;
			int startday = (globs.completedVideoGames [position].startDate) % 28 + 1;
			txt [1].text = "<size=15>M</size>" + startmonth + " <size=15>D</size>" + startday + " <size=15>Y</size>" + (startyear);

			txt [2].text = globs.completedGameEngines [globs.completedVideoGames [position].gameEngine].name;
			stats.setPoints (globs.completedVideoGames [position].generatedPoints);

			Project p = globs.completedVideoGames [position];
			string gen = string.Empty;
			// A genre index below zero means no genre. The second genre is added only if it is set
			// and differs from the first, with a slash only when a first was written: {2, 2} gives
			// one name, and {-1, 3} gives the second name alone.
			if (p.genres [0] >= 0) {
				gen += LocalizationManager.GetTermTranslation (staticglobs.genres [p.genres[0]]);
			}
			if (p.genres [1] >= 0 && p.genres [1] != p.genres [0]) {
				if (p.genres [0] >= 0) {
					gen += "/";
				}
				gen += LocalizationManager.GetTermTranslation (staticglobs.genres [p.genres[1]]);
			}
			txt [3].text = gen;

			string the = string.Empty;
			if (p.themes [0] >= 0) {
				the += LocalizationManager.GetTermTranslation (staticglobs.themes [p.themes[0]]);
			}
			if (p.themes [1] >= 0 && p.themes [1] != p.themes [0]) {
				if (p.themes [0] >= 0) {
					the += "/";
				}
				the += LocalizationManager.GetTermTranslation (staticglobs.themes [p.themes[1]]);
			}
			txt [4].text = the;

			float profit = 0f;
			// Profit is minus the cost plus income less expense for each period, and expense is
			// read at every income index. Example: cost 50, income [30, 40] and expense [5, 5]
			// give -50 + 25 + 35 = 10, shown as $10.00K.
			profit -= p.cost;
			for (int i = 0; i < p.income.Count; i++) {
				profit += p.income [i] - p.expense [i];
			}

			string pr = "$" + Mathf.Abs (profit).ToString ("N2") + "K";
			// The minus sign goes before the dollar sign, so -12.5 is shown as -$12.50K.
			if (profit < 0f) {
				pr = "-" + pr;
			}

			txt [6].text = LocalizationManager.GetTermTranslation("Profit") + ": " + pr;
			txt [7].text = LocalizationManager.GetTermTranslation("Cost") + ": $" + (p.cost).ToString ("N0") + "K";

			// The chart component on the same GameObject gets this project in t before go is
			// called.
			GetComponent<GameProfitChartManagerV2> ().t = p;
			GetComponent<GameProfitChartManagerV2> ().go ();

			for (int i = 0; i < 3; i++) {
				if (p.platforms [i] >= 0) {
					platforms [i].SetActive (true);
					// Stock hardware uses its own picname. A missing key makes the dictionary
					// lookup throw, and the catch falls back to the blank sprite.
					if (!globs.completedHardware [p.platforms [i]].iscustom) {
						try {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict [globs.completedHardware [p.platforms [i]].picname];	
						} catch {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
						}
					} else {
						// Custom hardware picks a picture by platformtype: 2 uses steam, 3 uses
						// customhandheld, and 0, 1, 4, 5 and 6 use custommobile. Any other value
						// leaves the slot's previous sprite in place.
						switch (globs.completedHardware [p.platforms [i]].platformtype) {
						case 2:
							try {
								platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict ["steam"];
							} catch {
								platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
							}
							break;
						case 3:
							try {
								platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict ["customhandheld"];
							} catch {
								platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
							}
							break;
						case 0:
						case 1:
						case 4:
						case 5:
						case 6:
							try {
								platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict ["custommobile"];
							} catch {
								platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
							}
							break;
						}
					}
					platforms [i].transform.GetChild (1).gameObject.GetComponent<TextMeshProUGUI> ().text =
						globs.completedHardware [p.platforms [i]].name;
				}
			}

			// Score is the mean of the six review scores to two decimals; scores 7, 8, 9, 6, 7 and
			// 8 give 45 / 6 = 7.50.
			txt [5].text = LocalizationManager.GetTermTranslation("Score") + ": " +
				((p.reviewScores [0] + p.reviewScores [1] + p.reviewScores [2] + p.reviewScores [3] + p.reviewScores [4] + p.reviewScores [5]) / 6f).ToString ("N2");
		}
    }

	/// <summary>
	/// Redraws every field for the current position, like the filled branch of OnEnable. It reuses
	/// dict and globs from OnEnable and indexes the list directly, so it needs at least one
	/// finished game.
	/// </summary>
	public void reset()
	{
		Update ();
		platforms [0].SetActive (false);
		platforms [1].SetActive (false);
		platforms [2].SetActive (false);
		transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
		txt [0].text = globs.completedVideoGames[position].name;

		int startyear = Mathf.FloorToInt (globs.completedVideoGames [position].startDate / 336) + 1;
		int startmonth = Mathf.FloorToInt (globs.completedVideoGames [position].startDate / 28) % 12 + 1;
		int startday = (globs.completedVideoGames [position].startDate) % 28 + 1;
		txt [1].text = "<size=15>M</size>" + startmonth + " <size=15>D</size>" + startday + " <size=15>Y</size>" + (startyear);

		txt [2].text = globs.completedGameEngines [globs.completedVideoGames [position].gameEngine].name;
		stats.setPoints (globs.completedVideoGames [position].generatedPoints);

		Project p = globs.completedVideoGames [position];
		string gen = string.Empty;
		if (p.genres [0] >= 0) {
			gen += LocalizationManager.GetTermTranslation (staticglobs.genres [p.genres[0]]);
		}
		if (p.genres [1] >= 0 && p.genres [0] != p.genres [1]) {
			if (p.genres [0] >= 0) {
				gen += "/";
			}
			gen += LocalizationManager.GetTermTranslation (staticglobs.genres [p.genres[1]]);
		}
		txt [3].text = gen;

		string the = string.Empty;
		if (p.themes [0] >= 0) {
			the += LocalizationManager.GetTermTranslation (staticglobs.themes [p.themes[0]]);
		}
		if (p.themes [1] >= 0 && p.themes [0] != p.themes [1]) {
			if (p.themes [0] >= 0) {
				the += "/";
			}
			the += LocalizationManager.GetTermTranslation (staticglobs.themes [p.themes[1]]);
		}
		txt [4].text = the;

		for (int i = 0; i < 3; i++) {
			if (p.platforms [i] >= 0) {
				platforms [i].SetActive (true);
				if (!globs.completedHardware [p.platforms [i]].iscustom) {
					try {
						platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict [globs.completedHardware [p.platforms [i]].picname];	
					} catch {
						platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
					}
				} else {
					switch (globs.completedHardware [p.platforms [i]].platformtype) {
					case 2:
						try {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict ["steam"];
						} catch {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
						}
						break;
					case 3:
						try {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict ["customhandheld"];
						} catch {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
						}
						break;
					case 0:
					case 1:
					case 4:
					case 5:
					case 6:
						try {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = dict ["custommobile"];
						} catch {
							platforms [i].transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = blank;
						}
						break;
					}
				}
				platforms [i].transform.GetChild (1).gameObject.GetComponent<TextMeshProUGUI> ().text = 
					globs.completedHardware [p.platforms [i]].name;
			}
		}

		float profit = 0f;
		profit -= p.cost;
		for (int i = 0; i < p.income.Count; i++) {
			profit += p.income [i] - p.expense [i];
		}

		txt [5].text = LocalizationManager.GetTermTranslation("Score") + ": " +
			((p.reviewScores [0] + p.reviewScores [1] + p.reviewScores [2] + p.reviewScores [3] + p.reviewScores [4] + p.reviewScores [5]) / 6f).ToString ("N2");

		string pr = "$" + Mathf.Abs (profit).ToString ("N2") + "K";
		if (profit < 0f) {
			pr = "-" + pr;
		}

		txt [6].text = LocalizationManager.GetTermTranslation("Profit") + ": " + pr;
		txt [7].text = LocalizationManager.GetTermTranslation("Cost") + ": $" + (p.cost).ToString ("N0") + "K";

		GetComponent<GameProfitChartManagerV2> ().t = p;
		GetComponent<GameProfitChartManagerV2> ().go ();
	}

	/// <summary>
	/// Runs every frame as well as on direct calls. Left is enabled past the first game and right
	/// before the last, so with one game both are disabled.
	/// </summary>
	void Update()
	{
		if (position > 0) {
			left.interactable = true;
		} else {
			left.interactable = false;
		}

		if (position < globs.completedVideoGames.Count - 1) {
			right.interactable = true;
		} else {
			right.interactable = false;
		}
	}


	/// <summary>
	/// Steps back only when not already at the first game, then redraws; rightar does the same
	/// toward the last game.
	/// </summary>
	public void leftar()
	{
		if (position > 0) {
			position--; reset ();
		}
	}
	public void rightar() 
	{
		if (position < globs.completedVideoGames.Count - 1) {
			position++; reset ();
		}
	}
}
