/*
 * Drives the employee training screens, with one component type serving three panel roles chosen
 * by the mainone, trainone and certifyone flags. On the main panel, Train or Certify records a
 * skill index, passes it and the employee to the handler on the sub-panel's first child, and hides
 * the main panel. The sub-panel shows localized costs and durations and disables any option the
 * player cannot afford in globs.money. Confirming charges the cost, finds the employee in
 * globs.EmployeeData by ID and UID, changes its stats or badges, marks it away, and returns to
 * panel 0.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class TrainPanelHandler : MonoBehaviour
{

    public basictextandselectbox[] trainers;
	public TextMeshProUGUI[] TrainTypes;
	/// <summary>
	/// Indexed by training option 0 to 2, the same index used for TrainTypes rows and trainmods.
	/// </summary>
	public float[] TrainCost;
	public float[] TrainTime;
	public EmployeeData emp;
	public Button[] buttons;

	public GameObject mainpanel;
	public GameObject trainpanel;
	public GameObject certifypanel;

	public int certifytime;
	public int certifycost;
	public PanelManager pm;
	/// <summary>
	/// Update checks each flag on its own; trainone and certifyone both write and gate
	/// TrainTypes[0].
	/// </summary>
	public bool trainone;
	public bool certifyone;
	public bool mainone;

	/// <summary>
	/// Skill index 0 to 3, set on the main panel and copied into the sub-panel's handler.
	/// </summary>
	public int traintype;
	public GameObject managepanel;
	public _main globs;

	/// <summary>
	/// Per training option, trainmods is the gain to the chosen skill and trainmodsother the gain
	/// to each of the other three; e.g. option 2 adds 0.19 and 0.06.
	/// </summary>
	public float[] trainmods = new float[]{0.05f, 0.09f, 0.19f};
	public float[] trainmodsother = new float[]{0.02f, 0.04f, 0.06f};

	/// <summary>
	/// Certifying by requirement needs every stat at or above its entry here, plus
	/// projectcompletions for the chosen skill at or above that skill's entry in certifyprojectres.
	/// </summary>
	public float[] certifystatreqs = new float[]{0.97f,0.5f,0.5f,0.5f};
	public int[] certifyprojectres = new int[]{8,6,2,1};

	void OnEnable()
    {
		// Update and both confirm methods read globs, so they depend on this having run.
		globs = _main.vars();

		// The cost is changed only here and is not set back within this class.
		if(globs.researchstatus[1] )
		{
			certifycost = 75;
		}

		if(trainone)
		{
			TrainTypes[0].text = LocalizationManager.GetTermTranslation("Textbook") + " - " + TrainTime[0].ToString("N0") + " " + LocalizationManager.GetTermTranslation("Days") +  " - $" + TrainCost[0].ToString("N0") + "K";
			TrainTypes[1].text = LocalizationManager.GetTermTranslation("Online Class") + " - " + TrainTime[1].ToString("N0") + " " + LocalizationManager.GetTermTranslation("Days") +  " - $" + TrainCost[1].ToString("N0") + "K";
			TrainTypes[2].text = LocalizationManager.GetTermTranslation("University") + " - " + TrainTime[2].ToString("N0") + " " + LocalizationManager.GetTermTranslation("Days") +   " - $" + TrainCost[2].ToString("N0") + "K";
		}

		if(certifyone)
		{
			TrainTypes[0].text = LocalizationManager.GetTermTranslation("Attempt Certification") + " - " + certifytime.ToString("N0") + " " + LocalizationManager.GetTermTranslation("Days") + " - $" + certifycost.ToString("N0") + "K";
		}
	}


	void Update ()
    {
		// Checked every frame so the buttons follow money as it changes; each button sits on the
		// parent of its text object.
		if(trainone)
		{
			if(globs.money < TrainCost[0])
			{
				TrainTypes[0].transform.parent.gameObject.GetComponent<Button>().interactable = false;
			}
			else
			{
				TrainTypes[0].transform.parent.gameObject.GetComponent<Button>().interactable = true;
			}

			if(globs.money < TrainCost[1])
			{
				TrainTypes[1].transform.parent.gameObject.GetComponent<Button>().interactable = false;
			}
			else
			{
				TrainTypes[1].transform.parent.gameObject.GetComponent<Button>().interactable = true;
			}

			if(globs.money < TrainCost[2])
			{
				TrainTypes[2].transform.parent.gameObject.GetComponent<Button>().interactable = false;
			}
			else
			{
				TrainTypes[2].transform.parent.gameObject.GetComponent<Button>().interactable = true;
			}
		}

		if(certifyone)
		{
			if(globs.money < certifycost)
			{
				TrainTypes[0].transform.parent.gameObject.GetComponent<Button>().interactable = false;
			}
			else
			{
				TrainTypes[0].transform.parent.gameObject.GetComponent<Button>().interactable = true;
			}
		}

		// Buttons 0 to 3 lock once a stat reaches 1, the cap training clamps to; buttons 4 to 7
		// lock once badges 0 to 3, the certification badges, are set.
		if(mainone)
		{
			//Technical skills
			if(emp.stats[0] >= 1f)
			{
				buttons[0].interactable = false;
			}
			else
			{
				buttons[0].interactable = true;
			}

			//Teamwork skills
			if(emp.stats[1] >= 1f)
			{
				buttons[1].interactable = false;
			}
			else
			{
				buttons[1].interactable = true;
			}

			//Communication skills
			if(emp.stats[2] >= 1f)
			{
				buttons[2].interactable = false;
			}
			else
			{
				buttons[2].interactable = true;
			}

			//Time management skills
			if(emp.stats[3] >= 1f)
			{
				buttons[3].interactable = false;
			}
			else
			{
				buttons[3].interactable = true;
			}

			//Technical skills
			if(emp.badges[0])
			{
				buttons[4].interactable = false;
			}
			else
			{
				buttons[4].interactable = true;
			}

			//Teamwork skills
			if(emp.badges[1])
			{
				buttons[5].interactable = false;
			}
			else
			{
				buttons[5].interactable = true;
			}

			//Communication skills
			if(emp.badges[2])
			{
				buttons[6].interactable = false;
			}
			else
			{
				buttons[6].interactable = true;
			}

			//Time management skills
			if(emp.badges[3])
			{
				buttons[7].interactable = false;
			}
			else
			{
				buttons[7].interactable = true;
			}
		}
	}

    /// <summary>
    /// The sub-panel is activated before emp and traintype are handed to its handler.
    /// </summary>
    public void Train(int num)
    {
		traintype = num;

		trainpanel.SetActive(true);
		trainpanel.transform.GetChild(0).gameObject.GetComponent<TrainPanelHandler>().emp = emp;
		trainpanel.transform.GetChild(0).gameObject.GetComponent<TrainPanelHandler>().traintype = traintype;

		mainpanel.SetActive(false);
	}

	public void Certify(int num)
    {
		traintype = num;
		certifypanel.SetActive(true);

		print("t1 " + traintype);

		certifypanel.transform.GetChild(0).gameObject.GetComponent<TrainPanelHandler>().emp = emp;
		certifypanel.transform.GetChild(0).gameObject.GetComponent<TrainPanelHandler>().traintype = traintype;

		mainpanel.SetActive(false);
	}

    /// <summary>
    /// num selects the training option; the skill comes from traintype. If no employee matches,
    /// empnum stays 0.
    /// </summary>
    public void ConfirmTrain (int num)
    {
		int empnum = 0;

		globs.expenseothertype(TrainCost[num],2);
		for(int i = 0; i < globs.EmployeeData.Count; i++)
		{
			if(globs.EmployeeData[i].ID == emp.ID && globs.EmployeeData[i].UID == emp.UID)
			{
				empnum = i;
				break;
			}
		}

		// Example: traintype 2 with option 1 adds 0.09 to stat 2, then 0.04 each to stats 3, 0 and
		// 1, each clamped at 1; traintype ends at (start + 3) % 4.
		globs.EmployeeData[empnum].stats[traintype] = Mathf.Min(globs.EmployeeData[empnum].stats[traintype] + trainmods[num],1);
		traintype = (traintype+1)%4;
		globs.EmployeeData[empnum].stats[traintype] = Mathf.Min(globs.EmployeeData[empnum].stats[traintype] + trainmodsother[num],1);
		traintype = (traintype+1)%4;
		globs.EmployeeData[empnum].stats[traintype] = Mathf.Min(globs.EmployeeData[empnum].stats[traintype] + trainmodsother[num],1);
		traintype = (traintype+1)%4;
		globs.EmployeeData[empnum].stats[traintype] = Mathf.Min(globs.EmployeeData[empnum].stats[traintype] + trainmodsother[num],1);

		globs.EmployeeData[empnum].training = true;
		globs.EmployeeData[empnum].isaway = true;
		// The return date is rounded, e.g. day 10 plus 14.6 days gives 25.
		globs.EmployeeData[empnum].awayuntil = Mathf.RoundToInt(globs.day + TrainTime[num]);
		globs.EmployeeData[empnum].startaway = globs.day;

		// Badges 4 to 7 record stats at the cap; nothing here clears them.
		if(globs.EmployeeData[empnum].stats[0] >= 1)
		{
			globs.EmployeeData[empnum].badges[4] = true;
		}

		if(globs.EmployeeData[empnum].stats[1] >= 1)
		{
			globs.EmployeeData[empnum].badges[5] = true;
		}

		if(globs.EmployeeData[empnum].stats[2] >= 1)
		{
			globs.EmployeeData[empnum].badges[6] = true;
		}

		if(globs.EmployeeData[empnum].stats[3] >= 1)
		{
			globs.EmployeeData[empnum].badges[7] = true;
		}

		pm.GoToPanel(0);
		trainpanel.SetActive(false);
	}

	/// <summary>
	/// The argument is replaced by traintype, which Certify copied into this handler.
	/// </summary>
	public void ConfirmCertify (int num)
    {

		print("t2 " + traintype);
		num = traintype;

		// The fee is charged before the outcome, so it is paid whether or not the attempt
		// succeeds.
		globs.expenseothertype(certifycost,2);

		int empnum = 0;

		for(int i = 0; i < globs.EmployeeData.Count; i++)
		{
			if(globs.EmployeeData[i].ID == emp.ID && globs.EmployeeData[i].UID == emp.UID)
			{
				empnum = i;
				break;
			}
		}

		globs.EmployeeData[empnum].isaway = true;
		// The away time is certifytime, the length shown on the button.
		globs.EmployeeData[empnum].awayuntil = Mathf.RoundToInt(globs.day + certifytime);
		globs.EmployeeData[empnum].certifiying = true;
		globs.EmployeeData[empnum].startaway = globs.day;

		print("cert num is " + num);

		// Range(0,100) yields 0 to 99, so this passes 33 times in 100. Otherwise, certifying skill
		// 0 needs stat 0 at 0.97, the rest at 0.5, and 8 project completions. If both fail, no
		// badge is given, yet the employee is still away.
		if(Random.Range(0,100) < 33)
		{

			globs.EmployeeData[empnum].certifiedcomplete = true;
			globs.EmployeeData[empnum].badges[num] = true;

		}
		else if(globs.EmployeeData[empnum].stats[0] >= certifystatreqs[0] && globs.EmployeeData[empnum].stats[1] >= certifystatreqs[1] && globs.EmployeeData[empnum].stats[2] >= certifystatreqs[2] && globs.EmployeeData[empnum].stats[3] >= certifystatreqs[3] && globs.EmployeeData[empnum].projectcompletions[num] >= certifyprojectres[num] )
		{

			globs.EmployeeData[empnum].certifiedcomplete = true;
			globs.EmployeeData[empnum].badges[num] = true;

		}

		// Same cap check as in ConfirmTrain, since these badges may not yet be set.
		if(globs.EmployeeData[empnum].stats[0] >= 1)
		{
			globs.EmployeeData[empnum].badges[4] = true;
		}

		if(globs.EmployeeData[empnum].stats[1] >= 1)
		{
			globs.EmployeeData[empnum].badges[5] = true;
		}

		if(globs.EmployeeData[empnum].stats[2] >= 1)
		{
			globs.EmployeeData[empnum].badges[6] = true;
		}

		if(globs.EmployeeData[empnum].stats[3] >= 1)
		{
			globs.EmployeeData[empnum].badges[7] = true;
		}

		pm.GoToPanel(0);
		certifypanel.SetActive(false);
	}

}
