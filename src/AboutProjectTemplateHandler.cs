/*
 * Fills a project detail panel from TheProject each time the panel is enabled, and lets the player
 * cancel that project. OnEnable first recomputes TheProject.refund, then picks header tags for the
 * current language and switches on the project type to choose which rows, point boxes and tech
 * block are shown and what they say. CancelProject uses the refund or publisher penalty, then
 * removes the project from the three team slots and team queues held by ProjectManager.me. The
 * refund that CancelProject pays is whatever OnEnable last stored on the project.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using I2.Loc;
using DG.Tweening;

public class AboutProjectTemplateHandler : MonoBehaviour
{
	public TextMeshProUGUI ProjectName;
	public TextMeshProUGUI ProjectType;
	/// <summary>
	/// Indices 0 to 4 are written; rows 0 to 3 are shown or hidden through each entry's parent
	/// object, while row 4 (refund or penalty) is never hidden here.
	/// </summary>
	public TextMeshProUGUI[] Lines;
	public Button CancelButton;
	/// <summary>
	/// Read throughout OnEnable, so it has to be assigned before the component is enabled.
	/// </summary>
	public Project TheProject;
	/// <summary>
	/// Both stat objects are expected to have a TextMeshProUGUI label as child 0 and a
	/// StatPointBoxesUI with at least four TextObjs as child 1; stat1 shows required points and
	/// stat2 generated points.
	/// </summary>
	public GameObject stat1;
	public GameObject stat2;
	public int team;
	public GameObject techblock;
	/// <summary>
	/// Index 0 holds the "Tech Levels" label and indices 1 to 3 the three entries of
	/// TheProject.techlevels.
	/// </summary>
	public TextMeshProUGUI[] techblockObj;
	/// <summary>
	/// Cached from _main.vars() in OnEnable and used for hardware names and for finding the
	/// finished game behind an MMO update.
	/// </summary>
	public _main globs;
	/// <summary>
	/// When true, the contract view hides its due-date row.
	/// </summary>
	public bool isnotprimary;
	/// <summary>
	/// Settles the money for the shown project first, then clears it from every team slot and queue
	/// entry that matches its UID.
	/// </summary>
	public void CancelProject()
	{
		var me = _main.vars();
		// A publisher-backed project is charged its penalty as an expense; otherwise the refund
		// computed in OnEnable is credited as revenue.
		if (TheProject.isBackedByPublisher)
		{
			me.expenseothertype(TheProject.publisherPenalty, 1);
		}
		else
		{
			me.revenueothertype(TheProject.refund, 7, false);
		}
		// Checks all three team slots; every active slot whose project UID matches is marked
		// neither working nor active, and checker() runs once per matching slot.
		for(int x =0; x < 3; x++)
		{
			if (ProjectManager.me.projectactive[x])
			{
				if (ProjectManager.me.teamProjects[x].UID == TheProject.UID)
				{
					ProjectManager.me.teamWorking[x] = false;
					ProjectManager.me.projectactive[x] = false;
					ProjectManager.me.checker();
				}
			}
		}
		// Each pass takes the front entry and either drops it (UID match) or puts it back at the
		// end, so only two entries are examined; for example [A, B] with B cancelled becomes [B,
		// A] after the first pass and [A] after the second, while a longer queue is rotated by two
		// and entries past the second are left unchecked.
		for(int x =0; x <2; x++)
		{
			if (ProjectManager.me.team1Queue.Count > 0)
			{
				Project each = ProjectManager.me.team1Queue.Dequeue();
				if (each.UID == TheProject.UID)
				{
					// Skipping the re-enqueue is what removes the entry from the queue.
					continue;
				}
				else
				{
					ProjectManager.me.team1Queue.Enqueue(each);
				}
			}
		}
		// Same two-pass rotation for team 2's queue.
		for(int x =0; x <2; x++)
		{
			if (ProjectManager.me.team2Queue.Count > 0)
			{
				Project each = ProjectManager.me.team2Queue.Dequeue();
				if (each.UID == TheProject.UID)
				{
					continue;
				}
				else
				{
					ProjectManager.me.team2Queue.Enqueue(each);
				}
			}
		}
		// Same two-pass rotation for team 3's queue.
		for(int x =0; x <2; x++)
		{
			if (ProjectManager.me.team3Queue.Count > 0)
			{
				Project each = ProjectManager.me.team3Queue.Dequeue();
				if (each.UID == TheProject.UID)
				{
					continue;
				}
				else
				{
					ProjectManager.me.team3Queue.Enqueue(each);
				}
			}
		}
	}
	/// <summary>
	/// Rebuilds the whole panel each time it is enabled, so the display and refund reflect the
	/// project's current points and costs.
	/// </summary>
	private void OnEnable()
	{
		globs = _main.vars();
		
		// A refund exists only while no points of any of the four kinds have been generated: cost
		// 25 gives 12.5, rounded up to 13, and any generated point makes it 0.
		if ((TheProject.generatedPoints[0] + TheProject.generatedPoints[1] + TheProject.generatedPoints[2] + TheProject.generatedPoints[3]) == 0)
		{
			TheProject.refund = Mathf.CeilToInt(TheProject.cost / 2.0f);
		}
		else
		{
			TheProject.refund = 0;
		}
		
		ProjectName.text = TheProject.name;
		techblock.SetActive(false);
		// Headers are wrapped in small caps and bold by default; for Japanese, Chinese and Korean
		// these tags are replaced by a plain size tag.
		string spaceStart = "<smallcaps><b>";
		string spaceEnd = "</smallcaps></b>";
		if (LocalizationManager.CurrentLanguageCode == LocalizationManager.GetLanguageCode("Japanese") || LocalizationManager.CurrentLanguageCode == LocalizationManager.GetLanguageCode("Chinese") || LocalizationManager.CurrentLanguageCode == LocalizationManager.GetLanguageCode("Korean"))
		{
			spaceStart = "<size=100%>";
			spaceEnd = "</size>";
		}
		// A type with no matching case leaves every row, stat box and label as it was before this
		// enable.
		switch (TheProject.type)
		{
			case 0://game
				// A game shows no point boxes and uses all five rows for genres, themes, hardware,
				// cost and refund or penalty.
				stat1.SetActive(false);
				stat2.SetActive(false);
				Lines[0].transform.parent.gameObject.SetActive(true);
				Lines[1].transform.parent.gameObject.SetActive(true);
				Lines[2].transform.parent.gameObject.SetActive(true);
				Lines[3].transform.parent.gameObject.SetActive(true);
				ProjectType.text = LocalizationManager.GetTermTranslation("Video Game");
				ProjectName.text = TheProject.name;
				Lines[0].richText = true;
				Lines[1].richText = true;
				Lines[2].richText = true;
				Lines[3].richText = true;
				Lines[4].richText = true;
				// A negative genre index means an empty slot: with both set the first is shown,
				// plus "/second" only when they differ, so {2, 2} shows one name; with only the
				// first set it alone is shown, and the last branch covers a negative first with a
				// set second.
				if (TheProject.genres[1] >= 0 && TheProject.genres[0] >= 0)
				{
					Lines[0].text = spaceStart + LocalizationManager.GetTermTranslation("Genres") + ": " + spaceEnd + LocalizationManager.GetTermTranslation(staticglobs.genres[TheProject.genres[0]]);
					if (TheProject.genres[0] != TheProject.genres[1])
					{
						Lines[0].text += "/" + LocalizationManager.GetTermTranslation(staticglobs.genres[TheProject.genres[1]]);
					}
				}
				else if (TheProject.genres[1] < 0)
				{
					Lines[0].text = spaceStart + LocalizationManager.GetTermTranslation("Genres") + ": " + spaceEnd + LocalizationManager.GetTermTranslation(staticglobs.genres[TheProject.genres[0]]);
				}
				else
				{
					Lines[0].text = spaceStart + LocalizationManager.GetTermTranslation("Genres") + ": " + spaceEnd + LocalizationManager.GetTermTranslation(staticglobs.genres[TheProject.genres[1]]);
				}
				// Themes follow the same rule as genres.
				if (TheProject.themes[1] >= 0 && TheProject.themes[0] >= 0)
				{
					Lines[1].text = spaceStart + LocalizationManager.GetTermTranslation("Themes") + ": " + spaceEnd + LocalizationManager.GetTermTranslation(staticglobs.themes[TheProject.themes[0]]);
					if (TheProject.themes[0] != TheProject.themes[1])
					{
						Lines[1].text += "/" + LocalizationManager.GetTermTranslation(staticglobs.themes[TheProject.themes[1]]);
					}

				}
				else if (TheProject.themes[1] < 0)
				{
					Lines[1].text = spaceStart + LocalizationManager.GetTermTranslation("Themes") + ": " + spaceEnd + LocalizationManager.GetTermTranslation(staticglobs.themes[TheProject.themes[0]]);
				}
				else
				{
					Lines[1].text = spaceStart + LocalizationManager.GetTermTranslation("Themes") + ": " + spaceEnd + LocalizationManager.GetTermTranslation(staticglobs.themes[TheProject.themes[1]]);
				}
				// Platform indices point into globs.completedHardware and are shown as a leading
				// run joined by "/": all three, the first two when the third is negative, or else
				// only the first, so {4, -1, 6} shows just hardware 4.
				if (TheProject.platforms[0] >= 0 && TheProject.platforms[1] >= 0 && TheProject.platforms[2] >= 0)
				{
					Lines[2].text = spaceStart + LocalizationManager.GetTermTranslation("Hardware") + ": " + spaceEnd + globs.completedHardware[TheProject.platforms[0]].name + "/" + globs.completedHardware[TheProject.platforms[1]].name + "/" + globs.completedHardware[TheProject.platforms[2]].name;
				}
				else if(TheProject.platforms[0] >= 0 && TheProject.platforms[1] >= 0)
				{
					Lines[2].text = spaceStart + LocalizationManager.GetTermTranslation("Hardware") + ": " + spaceEnd + globs.completedHardware[TheProject.platforms[0]].name + "/" + globs.completedHardware[TheProject.platforms[1]].name;
				}
				else
				{
					Lines[2].text = spaceStart + LocalizationManager.GetTermTranslation("Hardware") + ": " + spaceEnd + globs.completedHardware[TheProject.platforms[0]].name;
				}
				// Amounts are shown in thousands with group separators, so a cost of 1500 reads "
				// $1,500K" in a culture that uses commas.
				Lines[3].text = spaceStart+ LocalizationManager.GetTermTranslation("Cost") + ": " + spaceEnd +" $" + TheProject.cost.ToString("N0") + "K";
				Lines[4].text = spaceStart+ LocalizationManager.GetTermTranslation("Refund") + ": " + spaceEnd +" $" + TheProject.refund.ToString("N0") + "K";
				// Publisher-backed games show the penalty in place of the refund, matching what
				// CancelProject charges.
				if (TheProject.isBackedByPublisher)
				{
					Lines[4].text = spaceStart+ LocalizationManager.GetTermTranslation("Penalty") + ": " + spaceEnd +" $" + TheProject.publisherPenalty.ToString("N0") + "K";
				}
				break;
			case 1://contract
				// An MMO update takes its title from the finished game whose UID equals
				// miscint[0]; the last match wins and the title stays empty when none matches.
				if (TheProject.isMMO)
				{
					string name = string.Empty;
					for(int x = 0; x < globs.completedVideoGames.Count; x++)
					{
						if(globs.completedVideoGames[x].UID == TheProject.miscint[0]) 
						{
							name = globs.completedVideoGames[x].name;
						}
					}
					ProjectType.text = LocalizationManager.GetTermTranslation("Update");
					ProjectName.text = name;
					Lines[0].richText = true;
					Lines[1].richText = true;
					Lines[2].richText = true;
					Lines[3].richText = true;
					Lines[4].richText = true;
					// Point boxes list the four required and four generated point values side by
					// side.
					stat1.SetActive(true);
					stat2.SetActive(true);
					stat1.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Required") + ": " + spaceEnd;
					stat2.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Generated") + ": " + spaceEnd;
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.requiredPoints[0].ToString("N0");
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.requiredPoints[1].ToString("N0");
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.requiredPoints[2].ToString("N0");
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.requiredPoints[3].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.generatedPoints[0].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.generatedPoints[1].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.generatedPoints[2].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.generatedPoints[3].ToString("N0");
					Lines[4].text = spaceStart + LocalizationManager.GetTermTranslation("Refund") + ": " + spaceEnd + " $" + TheProject.refund.ToString("N0") + "K";
					// Hiding rows 0 to 3 leaves only the refund row and the point boxes for an
					// update.
					Lines[0].transform.parent.gameObject.SetActive(false);
					Lines[2].transform.parent.gameObject.SetActive(false);
					Lines[3].transform.parent.gameObject.SetActive(false);
					Lines[1].transform.parent.gameObject.SetActive(false);
				}
				else 
				{
					ProjectType.text = LocalizationManager.GetTermTranslation("Contract");
                	// A regular contract shows reward in row 0, due date in row 2 and refund in
                	// row 4, with rows 1 and 3 hidden.
                	ProjectName.text = TheProject.name;
					Lines[0].richText = true;
					Lines[1].richText = true;
					Lines[2].richText = true;
					Lines[3].richText = true;
					Lines[4].richText = true;
					stat1.SetActive(true);
					stat2.SetActive(true);
					stat1.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Required") + ": " + spaceEnd;
					stat2.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Generated") + ": " + spaceEnd;
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.requiredPoints[0].ToString("N0");
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.requiredPoints[1].ToString("N0");
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.requiredPoints[2].ToString("N0");
					stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.requiredPoints[3].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.generatedPoints[0].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.generatedPoints[1].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.generatedPoints[2].ToString("N0");
					stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.generatedPoints[3].ToString("N0");
					Lines[0].transform.parent.gameObject.SetActive(true);
					Lines[2].transform.parent.gameObject.SetActive(true);
					Lines[3].transform.parent.gameObject.SetActive(false);
					Lines[1].transform.parent.gameObject.SetActive(false);
					// endDate counts days in a calendar of 28-day months and 336-day years, each
					// part shown from 1: endDate 400 gives year 400/336 + 1 = 2, month (400/28) %
					// 12 + 1 = 3 and day 400 % 28 + 1 = 9, so "D9 M3 Y2".
					int year = Mathf.FloorToInt(TheProject.endDate / 336) + 1;
					int month = Mathf.FloorToInt(TheProject.endDate / 28) % 12 + 1;
					int dayy = TheProject.endDate % 28 + 1;
					string enddate = "D" + dayy + " M" + month + " Y" + year;
					Lines[0].text = spaceStart + LocalizationManager.GetTermTranslation("Reward") + ": " + spaceEnd + " $" + TheProject.reward.ToString("N0") + "K";
					Lines[2].text = spaceStart + LocalizationManager.GetTermTranslation("Due") + ": " + spaceEnd + " " + enddate;
					Lines[4].text = spaceStart + LocalizationManager.GetTermTranslation("Refund") + ": " + spaceEnd + " $" + TheProject.refund.ToString("N0") + "K";
					// Hides the due date that was just written and shown.
					if (isnotprimary == true)
					{
						Lines[2].transform.parent.gameObject.SetActive(false);
					}
				}
				
				break;
			case 2://engine
				// An engine shows point boxes, its cost in row 0, refund in row 4 and three tech
				// levels in the tech block, with rows 1 to 3 hidden.
				stat1.SetActive(true);
				stat2.SetActive(true);
				stat1.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Required") + ": " + spaceEnd;
				stat2.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Generated") + ": " + spaceEnd;
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.requiredPoints[0].ToString("N0");
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.requiredPoints[1].ToString("N0");
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.requiredPoints[2].ToString("N0");
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.requiredPoints[3].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.generatedPoints[0].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.generatedPoints[1].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.generatedPoints[2].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.generatedPoints[3].ToString("N0");
				Lines[0].transform.parent.gameObject.SetActive(true);
				Lines[2].transform.parent.gameObject.SetActive(false);
				Lines[3].transform.parent.gameObject.SetActive(false);
				Lines[1].transform.parent.gameObject.SetActive(false);
				techblock.SetActive(true);
				techblockObj[0].text = spaceStart + LocalizationManager.GetTermTranslation("Tech Levels") + ": " + spaceEnd;
				techblockObj[1].text = TheProject.techlevels[0].ToString();
				techblockObj[2].text = TheProject.techlevels[1].ToString();
				techblockObj[3].text = TheProject.techlevels[2].ToString();
				Lines[0].text = spaceStart + LocalizationManager.GetTermTranslation("Cost") + ": " + spaceEnd +" $" + TheProject.cost.ToString("N0") + "K";
				Lines[4].text = spaceStart + LocalizationManager.GetTermTranslation("Refund") + ": " + spaceEnd +" $" + TheProject.refund.ToString("N0") + "K";
				ProjectType.text = LocalizationManager.GetTermTranslation("Game Engine");
				ProjectName.text = TheProject.name;
				Lines[0].richText = true;
				Lines[1].richText = true;
				Lines[2].richText = true;
				Lines[3].richText = true;
				Lines[4].richText = true;
				break;
			case 3://hardware
				// Hardware uses the same layout as an engine and differs only in its type label.
				stat1.SetActive(true);
				stat2.SetActive(true);
				stat1.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Required") + ": " + spaceEnd;
				stat2.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = spaceStart + LocalizationManager.GetTermTranslation("Generated") + ": " + spaceEnd;
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.requiredPoints[0].ToString("N0");
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.requiredPoints[1].ToString("N0");
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.requiredPoints[2].ToString("N0");
				stat1.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.requiredPoints[3].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[0].text = TheProject.generatedPoints[0].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[1].text = TheProject.generatedPoints[1].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[2].text = TheProject.generatedPoints[2].ToString("N0");
				stat2.transform.GetChild(1).gameObject.GetComponent<StatPointBoxesUI>().TextObjs[3].text = TheProject.generatedPoints[3].ToString("N0");
				Lines[0].transform.parent.gameObject.SetActive(true);
				Lines[2].transform.parent.gameObject.SetActive(false);
				Lines[3].transform.parent.gameObject.SetActive(false);
				Lines[1].transform.parent.gameObject.SetActive(false);
				techblock.SetActive(true);
				techblockObj[0].text = spaceStart + LocalizationManager.GetTermTranslation("Tech Levels") + ": " + spaceEnd;
				techblockObj[1].text = TheProject.techlevels[0].ToString();
				techblockObj[2].text = TheProject.techlevels[1].ToString();
				techblockObj[3].text = TheProject.techlevels[2].ToString();
				Lines[0].text = spaceStart + LocalizationManager.GetTermTranslation("Cost") + ": " + spaceEnd +" $" + TheProject.cost.ToString("N0") + "K";
				Lines[4].text = spaceStart + LocalizationManager.GetTermTranslation("Refund") + ": " + spaceEnd +" $" + TheProject.refund.ToString("N0") + "K";
				ProjectType.text = LocalizationManager.GetTermTranslation("Hardware");
				ProjectName.text = TheProject.name;
				Lines[0].richText = true;
				Lines[1].richText = true;
				Lines[2].richText = true;
				Lines[3].richText = true;
				Lines[4].richText = true;
				break;
		}

	}
	void Update()
	{
		
	}
}
