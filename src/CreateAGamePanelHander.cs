using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The create-a-game screen. The genre/theme, platform, engine and prequel panels write into
/// WIPGame; AddGameToQueue pays for the game and queues it on the chosen team. resetit asks for a
/// fresh WIPGame the next time the screen opens, so moving between the sub-panels keeps the choices.
/// </summary>
public class CreateAGamePanelHander : MonoBehaviour
{
	public static CreateAGamePanelHander me;
	public bool resetit = true;
	public Project WIPGame = new Project();
	public InputField NameInput;
	public Slider TechSlider; // game tech level 1..10
	public Slider LengthSlider; // months of development
	public Toggle MMOToggle;
	public GameObject[] teambuttons;
	public TMPro.TextMeshProUGUI costObj;
	public TMPro.TextMeshProUGUI headerTextObj;
	public TMPro.TextMeshProUGUI[] infoTexts; // 0 engine, 1 platforms, 2 prequel, 3 tech level, 4 length
	public GameObject StartProjectButton;
	public _main globs;
	public float cost = 0f;
	private Color mycolor = new Color(0.95f, 0.5f, 0.25f, 1f);

	/// <summary>
	/// Cost in thousands by tech level minus one; the engine's cost and each platform's fee are
	/// added on top.
	/// </summary>
	protected float[] gamecost = { 20, 45, 90, 160, 260, 400, 600, 850, 1200, 1700 };

	public static void EngineSelected(int num, string name)
	{
		me.setengine(num, name);
	}

	protected void setengine(int num, string name)
	{
		WIPGame.gameEngine = num;
		infoTexts[0].text = name;
	}

	public float price()
	{
		float c = gamecost[(int)TechSlider.value - 1];
		if (WIPGame.gameEngine >= 0)
			c += globs.completedGameEngines[WIPGame.gameEngine].cost;
		for (int i = 0; i < 3; i++)
			if (WIPGame.platforms[i] >= 0)
				c += globs.completedHardware[WIPGame.platforms[i]].fee;
		return c;
	}

	/// <summary>
	/// Affordable, a team, an engine, a platform, and a genre and a theme in either slot.
	/// </summary>
	bool ready()
	{
		return cost <= globs.money && WIPGame.assignedTeam > 0 && WIPGame.gameEngine >= 0 && WIPGame.platforms[0] >= 0
			&& Mathf.Max(WIPGame.genres[0], WIPGame.genres[1]) >= 0 && Mathf.Max(WIPGame.themes[0], WIPGame.themes[1]) >= 0;
	}

	public void AddGameToQueue()
	{
		globs = _main.vars();
		cost = price();
		if (!ready())
		{
			StartProjectButton.GetComponent<Button>().interactable = false;
			return;
		}
		// A genre or theme left only in slot B moves to slot A, which reviews and sales read first.
		if (WIPGame.genres[0] < 0) { WIPGame.genres[0] = WIPGame.genres[1]; WIPGame.genres[1] = -1; }
		if (WIPGame.themes[0] < 0) { WIPGame.themes[0] = WIPGame.themes[1]; WIPGame.themes[1] = -1; }
		WIPGame.UID = Random.Range(int.MinValue, int.MaxValue);
		WIPGame.type = 0;
		WIPGame.name = NameInput.text;
		WIPGame.TechLevel = (int)TechSlider.value;
		WIPGame.devlength = (int)LengthSlider.value;
		// 28-day months; ProjectManager.checker sets endDate from this when the team picks it up.
		WIPGame.daystocomplete = WIPGame.devlength * 28;
		WIPGame.isMMO = MMOToggle.isOn;
		WIPGame.cost = cost;
		globs.expenseothertype(cost, 1);
		if (WIPGame.isBackedByPublisher)
			globs.revenueothertype(WIPGame.publisherMoneyAdvance, 1);

		switch (WIPGame.assignedTeam)
		{
			case 1:
				ProjectManager.me.team1Queue.Enqueue(WIPGame);
				break;
			case 2:
				ProjectManager.me.team2Queue.Enqueue(WIPGame);
				break;
			case 3:
				ProjectManager.me.team3Queue.Enqueue(WIPGame);
				break;
		}
		// After Enqueue, as Reset replaces WIPGame.
		ProjectManager.resetEverything();
		Reset();
	}

	public void UpdateTeam(int a)
	{
		// Button index 0..2 becomes team 1..3.
		WIPGame.assignedTeam = a + 1;
		for (int i = 0; i < 3; i++)
			teambuttons[i].transform.GetChild(0).gameObject.GetComponent<Image>().color = i == a ? mycolor : Color.white;
	}

	/// <summary>
	/// Slot 0 shows the running project, slots 1 and 2 the next two queued; a team with two queued
	/// can't be chosen.
	/// </summary>
	public void checkTeamJobs()
	{
		Queue<Project>[] queues = { ProjectManager.me.team1Queue, ProjectManager.me.team2Queue, ProjectManager.me.team3Queue };
		for (int i = 0; i < 3; i++)
		{
			TeamButtonHolder t = teambuttons[i].GetComponent<TeamButtonHolder>();
			Project[] q = queues[i].ToArray();
			t.queue[0].text = ProjectManager.me.teamWorking[i] ? ProjectManager.me.teamProjects[i].name : string.Empty;
			t.queue[1].text = q.Length >= 1 ? q[0].name : string.Empty;
			t.queue[2].text = q.Length >= 2 ? q[1].name : string.Empty;
			t.buttonObj.interactable = q.Length < 2;
		}
	}

	public virtual void Reset()
	{
		resetit = false;
		WIPGame = new Project();
		// The expense list starts with a single zero entry.
		WIPGame.expense.Add(0f);
		string n = LocalizationManager.GetTermTranslation("Video Game") + " " + Random.Range(1, 10000);
		WIPGame.name = n;
		NameInput.text = n;
		TechSlider.value = 1f;
		LengthSlider.value = 1f;
		MMOToggle.isOn = false;
		infoTexts[0].text = string.Empty;
		for (int i = 0; i < 3; i++)
			teambuttons[i].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
		checkTeamJobs();
	}

	protected virtual void OnEnable()
	{
		me = this;
		globs = _main.vars();
		if (resetit)
			Reset();
		else
			checkTeamJobs();
		teambuttons[1].SetActive(globs.teamsunlocked[1]);
		teambuttons[2].SetActive(globs.teamsunlocked[2]);
		// Stays disabled until the next Update checks the choices.
		StartProjectButton.GetComponent<Button>().interactable = false;
	}

	void Update()
	{
		cost = price();
		string c = LocalizationManager.GetTermTranslation("Cost") + ": $" + cost.ToString("N0") + "K";
		costObj.text = c;
		headerTextObj.text = LocalizationManager.GetTermTranslation("Video Game") + " - " + c;
		string p = string.Empty;
		for (int i = 0; i < 3; i++)
			if (WIPGame.platforms[i] >= 0)
				p += (p.Length > 0 ? "/" : string.Empty) + globs.completedHardware[WIPGame.platforms[i]].name;
		infoTexts[1].text = p;
		infoTexts[2].text = WIPGame.sequeltoname;
		infoTexts[3].text = LocalizationManager.GetTermTranslation("Tech Level") + " " + TechSlider.value;
		infoTexts[4].text = LocalizationManager.GetTermTranslation("Length") + ": " + LengthSlider.value + " " + LocalizationManager.GetTermTranslation("Month");
		StartProjectButton.GetComponent<Button>().interactable = ready();
	}
}
