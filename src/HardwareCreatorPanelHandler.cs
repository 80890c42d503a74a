/*
 * Drives the panel where the player configures a custom hardware platform or a game engine and
 * queues it for a team. Three tech sliders pick levels whose value minus one indexes the cost and
 * stat tables. Update recomputes the cost every frame and enables the start button only when the
 * cost is affordable and a team is chosen. OnEnable caps the sliders by research and calls Reset,
 * which builds a fresh Project. AddGameToQueue fills that Project from the sliders, charges its
 * cost, enqueues it on the chosen team's ProjectManager queue and then resets the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HardwareCreatorPanelHandler : MonoBehaviour
{

    /// <summary>
    /// True builds hardware (type 3, using costlevels, statlevels and fee); false builds a game
    /// engine (type 2, using costlevels2 and statlevels2).
    /// </summary>
    public bool ishardware = true;
    /// <summary>
    /// The project being edited; Reset replaces it with a new instance after each queueing, so
    /// later edits do not change a project that is already queued.
    /// </summary>
    public Project WIPGame = new Project();
    public InputField NameInput;
    public Slider[] TechSliders;
    public GameObject[] teambuttons;
    public TMPro.TextMeshProUGUI costObj;
    public GameObject StartProjectButton;
    public Sprite blank;
    public _main globs;
    public TMPro.TextMeshProUGUI headerTextObj;
    /// <summary>
    /// Sum of the three slider costs, recalculated every frame in Update and compared against
    /// money.
    /// </summary>
    public float cost = 0f;
    /// <summary>
    /// Number of researched tech steps counted in OnEnable; each slider's maxValue is this plus
    /// one.
    /// </summary>
    public int maxpos = 0;
    public GameObject[] plattype;
    /// <summary>
    /// Highlight tint for the selected team button; Reset and UpdateTeam set the other buttons back
    /// to white.
    /// </summary>
    private Color mycolor = new Color(0.95f, 0.5f, 0.25f, 1f);

    /// <summary>
    /// Hardware cost per level, indexed by slider value minus one; with all three sliders at 1 the
    /// cost is 300 × 3 = 900, displayed as $900K.
    /// </summary>
    private float[] costlevels = { 300f, 700f, 2000f, 4500f, 8000f, 20000f, 50000f, 90000f, 150000f, 225000f };
    /// <summary>
    /// Engine cost per level, indexed the same way; three sliders at level 1 cost 5 × 3 = 15.
    /// </summary>
    public float[] costlevels2 = { 5, 10, 30, 45, 80, 120, 200, 300, 650, 1000 };

    /// <summary>
    /// Hardware required points per level, indexed by slider value minus one.
    /// </summary>
    private int[] statlevels = { 20, 40, 85, 150, 275, 450, 800, 1250, 1400, 2100 };
    /// <summary>
    /// Engine required points per level, indexed by slider value minus one.
    /// </summary>
    private int[] statlevels2 = { 5, 15, 30, 60, 100, 200, 300, 400, 600, 800 };

    /// <summary>
    /// Hardware fee, indexed by the 0-based TechLevel rather than by a slider.
    /// </summary>
    private float[] fee = { 20, 30, 55, 350, 650, 950, 1200, 1550, 1900, 2300 };

    public void AddGameToQueue()
    {
        globs = _main.vars();

        // Rechecks affordability and team choice at click time; if either fails, the button is
        // only disabled and nothing is queued or charged.
        if (cost > globs.money || WIPGame.assignedTeam < 0)
        {
            StartProjectButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            // Slider floats are truncated to ints. Every table lookup below uses value minus one,
            // so a slider at 1 reads index 0, and a maxValue of at most 10 keeps lookups inside
            // the ten-entry tables.
            WIPGame.techlevels[0] = (int)TechSliders[0].value;
            WIPGame.techlevels[1] = (int)TechSliders[1].value;
            WIPGame.techlevels[2] = (int)TechSliders[2].value;

            if (ishardware)
            {
                // The first required value is the sum of the three stat levels divided by 2.5 and
                // rounded, so levels 1, 1, 1 give 60 / 2.5 = 24; entries 1 to 3 hold each slider's
                // own stat.
                WIPGame.requiredPoints[0] = Mathf.RoundToInt((statlevels[(int)TechSliders[0].value - 1] + statlevels[(int)TechSliders[1].value - 1] + statlevels[(int)TechSliders[2].value - 1]) / 2.5f);
                WIPGame.requiredPoints[1] = statlevels[(int)TechSliders[0].value - 1];
                WIPGame.requiredPoints[2] = statlevels[(int)TechSliders[1].value - 1];
                WIPGame.requiredPoints[3] = statlevels[(int)TechSliders[2].value - 1];

                WIPGame.UID = Random.Range(int.MinValue, int.MaxValue);
                WIPGame.type = 3;

                // The summed cost is charged through expenseothertype and then stored as the
                // project cost.
                globs.expenseothertype(costlevels[(int)TechSliders[0].value - 1] + costlevels[(int)TechSliders[1].value - 1] + costlevels[(int)TechSliders[2].value - 1], 8);
                WIPGame.cost = costlevels[(int)TechSliders[0].value - 1] + costlevels[(int)TechSliders[1].value - 1] + costlevels[(int)TechSliders[2].value - 1];
                // TechLevel is the rounded mean of the three levels minus one, which makes it a
                // 0-based index into fee; levels 1, 2, 2 give 5 / 3 ≈ 1.67 → 2 → 1, so the fee is
                // 30.
                WIPGame.TechLevel = Mathf.RoundToInt(((int)TechSliders[0].value + (int)TechSliders[1].value + (int)TechSliders[2].value) / 3f) -1;
                WIPGame.iscustom = true;
                print(WIPGame.TechLevel);
                WIPGame.fee = fee[WIPGame.TechLevel];
            }
            else
            {
                // Engine variant: the integer sum is halved with integer division, so levels 1, 1,
                // 1 give 15 / 2 = 7.
                WIPGame.requiredPoints[0] = Mathf.RoundToInt((statlevels2[(int)TechSliders[0].value - 1] + statlevels2[(int)TechSliders[1].value - 1] + statlevels2[(int)TechSliders[2].value - 1])) / 2;
                WIPGame.requiredPoints[1] = statlevels2[(int)TechSliders[0].value - 1];
                WIPGame.requiredPoints[2] = statlevels2[(int)TechSliders[1].value - 1];
                WIPGame.requiredPoints[3] = statlevels2[(int)TechSliders[2].value - 1];
                WIPGame.type = 2;

                globs.expenseothertype(costlevels2[(int)TechSliders[0].value - 1] + costlevels2[(int)TechSliders[1].value - 1] + costlevels2[(int)TechSliders[2].value - 1], 6);
                WIPGame.cost = costlevels2[(int)TechSliders[0].value - 1] + costlevels2[(int)TechSliders[1].value - 1] + costlevels2[(int)TechSliders[2].value - 1];
                // The engine fee is 5% of the cost, rounded; a cost of 15 gives 0.75 → 1.
                WIPGame.fee = Mathf.RoundToInt(WIPGame.cost * 0.05f);

            }
            // Assigned for both kinds, so this value replaces the one set in the hardware branch.
            WIPGame.UID = Random.Range(int.MinValue, int.MaxValue);

            // UpdateTeam stores the button index plus one, so values 1 to 3 select the matching
            // queue; any other value enqueues nothing, but the panel still resets.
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

            // After queueing, the panel is rebuilt around a new WIPGame, so the queued Project
            // keeps the values set above.
            ProjectManager.resetEverything();
            Reset();
        }
    }

    /// <summary>
    /// Writes "Level N" into a text reached by a fixed child path under the slider's parent;
    /// changing that prefab hierarchy breaks this lookup.
    /// </summary>
    public void TechLevelUpdate(int a)
    {
        TechSliders[a].transform.parent.gameObject.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.GetComponent<TMPro.TextMeshProUGUI>().text = I2.Loc.LocalizationManager.GetTermTranslation("Level") + " " + TechSliders[a].value.ToString();
    }

    /// <summary>
    /// a is the 0-based button index; the stored team is one-based, to match the switch in
    /// AddGameToQueue.
    /// </summary>
    public void UpdateTeam(int a)
    {
        WIPGame.assignedTeam = a + 1;
        teambuttons[0].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[1].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[2].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[a].transform.GetChild(0).gameObject.GetComponent<Image>().color = mycolor;

    }

    /// <summary>
    /// num 0 to 2 selects a set of three price sensitivities. All buttons are re-enabled first, and
    /// then the chosen one is made non-interactable to mark it as selected.
    /// </summary>
    public void updateplattype(int num)
    {
        plattype[0].GetComponent<Button>().interactable = true;
        plattype[1].GetComponent<Button>().interactable = true;
        plattype[2].GetComponent<Button>().interactable = true;

        switch (num)
        {
            case 0:
                WIPGame.priceSensitivity[0] = 1.25f;
                WIPGame.priceSensitivity[1] = 0.85f;
                WIPGame.priceSensitivity[2] = 0.35f;
                break;
            case 1:
                WIPGame.priceSensitivity[0] = 1.0f;
                WIPGame.priceSensitivity[1] = 0.3f;
                WIPGame.priceSensitivity[2] = 0.15f;

                break;
            case 2:
                WIPGame.priceSensitivity[0] = 0.22f;
                WIPGame.priceSensitivity[1] = 0.05f;
                WIPGame.priceSensitivity[2] = 0.01f;
                
                break;
        }
        plattype[num].GetComponent<Button>().interactable = false;
        // After the increment and the +1, platformtype is num + 2, so 0 gives 2 and 2 gives 4.
        num++;
        WIPGame.platformtype = num+1;
    }

    /// <summary>
    /// Each team button has three labels. Slot 0 shows the project in progress when the team is
    /// working, and slots 1 and 2 show the first two waiting projects. A team with two or more
    /// queued projects gets its button disabled, so this panel cannot queue a third.
    /// </summary>
    public void checkTeamJobs()
    {
        teambuttons[2].GetComponent<TeamButtonHolder>().queue[2].text = string.Empty;
        teambuttons[2].GetComponent<TeamButtonHolder>().queue[1].text = string.Empty;
        teambuttons[2].GetComponent<TeamButtonHolder>().queue[0].text = string.Empty;

        teambuttons[1].GetComponent<TeamButtonHolder>().queue[2].text = string.Empty;
        teambuttons[1].GetComponent<TeamButtonHolder>().queue[1].text = string.Empty;
        teambuttons[1].GetComponent<TeamButtonHolder>().queue[0].text = string.Empty;

        teambuttons[0].GetComponent<TeamButtonHolder>().queue[2].text = string.Empty;
        teambuttons[0].GetComponent<TeamButtonHolder>().queue[1].text = string.Empty;
        teambuttons[0].GetComponent<TeamButtonHolder>().queue[0].text = string.Empty;

        // Word wrapping is turned off so that long project names stay on one line.
        for (int i = 0; i < 3; i++)
        {
            teambuttons[i].GetComponent<TeamButtonHolder>().queue[0].enableWordWrapping = false;
            teambuttons[i].GetComponent<TeamButtonHolder>().queue[1].enableWordWrapping = false;
            teambuttons[i].GetComponent<TeamButtonHolder>().queue[2].enableWordWrapping = false;
        }

        Project[] localteam = ProjectManager.me.team1Queue.ToArray();
        if (ProjectManager.me.teamWorking[0])
            teambuttons[0].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[0].name;
        if (localteam.Length >= 1)
            teambuttons[0].GetComponent<TeamButtonHolder>().queue[1].text = localteam[0].name;
        if (localteam.Length >= 2)
        {
            teambuttons[0].GetComponent<TeamButtonHolder>().queue[2].text = localteam[1].name;
            teambuttons[0].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
        }
        else
        {
            teambuttons[0].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
        }
        localteam = ProjectManager.me.team2Queue.ToArray();
        if (ProjectManager.me.teamWorking[1])
            teambuttons[1].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[1].name;
        if (localteam.Length >= 1)
            teambuttons[1].GetComponent<TeamButtonHolder>().queue[1].text = localteam[0].name;
        if (localteam.Length >= 2)
        {
            teambuttons[1].GetComponent<TeamButtonHolder>().queue[2].text = localteam[1].name;
            teambuttons[1].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
        }
        else
        {
            teambuttons[1].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
        }
        localteam = ProjectManager.me.team3Queue.ToArray();
        if (ProjectManager.me.teamWorking[2])
            teambuttons[2].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[2].name;
        if (localteam.Length >= 1)
            teambuttons[2].GetComponent<TeamButtonHolder>().queue[1].text = localteam[0].name;
        if (localteam.Length >= 2)
        {
            teambuttons[2].GetComponent<TeamButtonHolder>().queue[2].text = localteam[1].name;
            teambuttons[2].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
        }
        else
        {
            teambuttons[2].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
        }
    }

    public void nameupdate()
    {
        WIPGame.name = NameInput.text;
    }

    /// <summary>
    /// Clears the highlights and refreshes the queue labels, then replaces WIPGame with
    /// platformtype 1. Hardware then calls updateplattype(0), which moves it to 2, while engines
    /// keep 1.
    /// </summary>
    public void Reset()
    {
        teambuttons[0].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[1].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[2].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        checkTeamJobs();
        TechLevelUpdate(0);
        TechLevelUpdate(1);
        TechLevelUpdate(2);
        WIPGame = new Project();
        WIPGame.platformtype = 1;

        string t = "Game Engine";
        if (ishardware)
        {
            t = "Hardware";
            updateplattype(0);
        }

        // The default name is the localized kind plus a random number from 1 to 9999, since
        // Random.Range with ints excludes the upper bound.
        string n = I2.Loc.LocalizationManager.GetTermTranslation(t) + " " + Random.Range(1, 10000);
        WIPGame.name = n;
        NameInput.text = n;
        // The sliders return to level 1, the cheapest entry in every table.
        TechSliders[0].value = 1f;
        TechSliders[1].value = 1f;
        TechSliders[2].value = 1f;
        WIPGame.expense.Add(0f);
        // Scrolls the panel back to the top.
        GetComponent<ScrollRect>().verticalNormalizedPosition = 1;

    }

    void OnEnable()
    {
        globs = _main.vars();
        int startpos = 15;
        Reset();

        if (ishardware)
        {
            // Hardware research is read from index 24 onward instead of 15, and entries 33 and 34
            // show or hide the second and third platform type buttons.
            startpos = 24;
            if (globs.researchstatus[33])
            {
                plattype[1].SetActive(true);
            }
            else
            {
                plattype[1].SetActive(false);
            }
            if (globs.researchstatus[34])
            {
                plattype[2].SetActive(true);
            }
            else
            {
                plattype[2].SetActive(false);
            }
        }

        // Counts researched entries among the nine starting at startpos, in any order; for
        // example, three researched entries give the sliders a maximum of 4.
        maxpos = 0;
        for (int i = 0; i < 9; i++)
        {
            if (globs.researchstatus[startpos + i])
                maxpos++;
        }
        for (int i = 0; i < TechSliders.Length; i++)
        {
            TechSliders[i].maxValue = maxpos+1;
        }
        checkTeamJobs();

        // The first team's button is never hidden here; buttons 2 and 3 follow teamsunlocked.
        if (globs.teamsunlocked[1])
        {
            teambuttons[1].SetActive(true);
        }
        else
        {
            teambuttons[1].SetActive(false);
        }
        if (globs.teamsunlocked[2])
        {
            teambuttons[2].SetActive(true);
        }
        else
        {
            teambuttons[2].SetActive(false);
        }

        // The button starts disabled; Update re-evaluates it every frame.
        StartProjectButton.GetComponent<Button>().interactable = false;
    }



    /// <summary>
    /// Each frame this reads the sliders, shows the cost in the cost text and the header (N0 adds
    /// digit grouping and no decimals, followed by K), and enables start only when the cost does
    /// not exceed money and a team is set.
    /// </summary>
    void Update()
    {
        if (ishardware)
        {
            cost = costlevels[(int)TechSliders[0].value -1] + costlevels[(int)TechSliders[1].value -1] + costlevels[(int)TechSliders[2].value -1];

            costObj.text = I2.Loc.LocalizationManager.GetTermTranslation("Cost") + ": $" + cost.ToString("N0") + "K";
            headerTextObj.text = I2.Loc.LocalizationManager.GetTermTranslation("Hardware") + " - " + I2.Loc.LocalizationManager.GetTermTranslation("Cost") + ": $" + cost.ToString("N0") + "K";

            if (cost > globs.money || WIPGame.assignedTeam < 0)
            {
                StartProjectButton.GetComponent<Button>().interactable = false;
            }
            else
            {
                StartProjectButton.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            cost = costlevels2[(int)TechSliders[0].value -1] + costlevels2[(int)TechSliders[1].value -1] + costlevels2[(int)TechSliders[2].value -1];

            costObj.text = I2.Loc.LocalizationManager.GetTermTranslation("Cost") + ": $" + cost.ToString("N0") + "K";
            headerTextObj.text = I2.Loc.LocalizationManager.GetTermTranslation("Game Engine") + " - " + I2.Loc.LocalizationManager.GetTermTranslation("Cost") + ": $" + cost.ToString("N0") + "K";

            if (cost > globs.money || WIPGame.assignedTeam < 0)
            {
                StartProjectButton.GetComponent<Button>().interactable = false;
            }
            else
            {
                StartProjectButton.GetComponent<Button>().interactable = true;
            }
        }
    }
}
