/*
 * Generates four random contract offers, shows one at a time, and queues the chosen offer on a
 * team. Reset rolls each offer's type, required stat points, reward and length from the game day.
 * PosUpd pages through the offers, and Changed copies the shown one into WIPContract. UpdateTeam
 * picks the team, and AcceptContract stamps WIPContract and enqueues it on that team's
 * ProjectManager queue. checkTeamJobs shows each team's current project and its next two queued
 * projects. Update enables the arrows and the start button only when they apply.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ContractsPanelHandler : MonoBehaviour {
    public TextMeshProUGUI header;
    public TextMeshProUGUI[] TextObj;
    public StatPointBoxesUI Stats;
    public GameObject[] teambuttons;
    public _main globs;
    public Button leftar;
    public Button rightar;
    public int position;
    public Button startproj;
    public Project WIPContract = new Project();

    /// <summary>
    /// Highlight tint for the selected team button.
    /// </summary>
    private Color mycolor = new Color(0.95f, 0.5f, 0.25f, 1);


    /// <summary>
    /// Holds one row per offer. Columns 0 to 3 are the tech, logic, graphics and sound points,
    /// built from techmod, logicmod, graphicsmods and soundmod in that order.
    /// </summary>
    public int[,] RequiredStats = new int[4, 4];

    /// <summary>
    /// A type index selects both this name and the matching entry of each stat table below, so
    /// these arrays must stay in the same order.
    /// </summary>
    public string[] names = new string[]
    {
        "Visual Effects", "Programming","Sound Design","Business App", "Quality Assurance", "Research"
    };

    public int[] lengths = new int[4]; // in days

    /// <summary>
    /// Per-type weights multiplied by Reset's difficulty factor. Type 1 (Programming) weights tech
    /// 2, logic 7, graphics 2 and sound 0.
    /// </summary>
    public int[] logicmod = new int[] { 1, 7, 1, 5, 4, 3 };
    public int[] techmod = new int[] { 3, 2, 3, 2, 2, 7 };
    public int[] soundmod = new int[] { 3, 0, 7, 1, 3, 2 };
    public int[] graphicsmods = new int[] { 7, 2, 1, 3, 3, 2 };
    public float[] rewardmods = new float[] { 0.7f, 1.2f, 0.5f, 1.1f, 0.85f, 1f };
    public float[] mods = new float[4];

    public float[] rewards = new float[4];

    public int[] types = new int[6];

    public void PosUpd(int a)
    {
        // A step that would leave the range of lengths is ignored, but Changed runs either way.
        if (position + a < lengths.Length && position + a >= 0)
        {
            position = (position + a);
        }

        Changed();
    }

    private void OnEnable()
    {
        WIPContract = new Project();
        header.text = I2.Loc.LocalizationManager.GetTermTranslation("Projects") + " - " + I2.Loc.LocalizationManager.GetTermTranslation("Contracts");
        Reset();
        checkTeamJobs();
    }

    private void Update()
    {
        // The arrows switch off at the first and fourth offer, matching the four offers Reset
        // rolls.
        if(position <= 0)
        {
            leftar.interactable = false;
        } else
        {
            leftar.interactable = true;
        }
        if (position >= 3)
        {
            rightar.interactable = false;
        } else
        {
            rightar.interactable = true;
        }
        if (WIPContract.assignedTeam <= 0) // 1 if first team, 2 if second team, 3 is third
        {
            startproj.interactable = false;
        } else
        {
            startproj.interactable = true;
        }
    }

    public void Changed()
    {
            TextObj[0].text = I2.Loc.LocalizationManager.GetTermTranslation(names[types[position]]);
            TextObj[1].text = I2.Loc.LocalizationManager.GetTermTranslation("Reward") + ": $" + rewards[position].ToString("N0") + "K";
            TextObj[2].text = I2.Loc.LocalizationManager.GetTermTranslation("Length") + ": " + lengths[position].ToString("N0") + " " + I2.Loc.LocalizationManager.GetTermTranslation("Days");
            // The shown offer's four required points are copied into one array, and both the stat
            // display and WIPContract receive that array.
            int[] tempReq = new int[] { RequiredStats[position, 0],RequiredStats[position, 1],RequiredStats[position, 2],RequiredStats[position, 3] };
            Stats.setPoints(tempReq);
            WIPContract.name = TextObj[0].text;
            WIPContract.requiredPoints = tempReq;

            checkTeamJobs();
    }

    public void Reset()
    {
        globs = _main.vars();
        position = 0;
        // These arrays have 8 slots, but only indexes 0 to 3 are filled.
        types = new int[8];
        rewards = new float[8];
        lengths = new int[8];
        for (int i = 0; i < 4; i++)
        {
            // Difficulty grows with game years: the upper limit is 1.75 per 336 days, capped at
            // 35. On day 672 the range is 1.1 to 3.5. A roll of 2.6 rounds to 3, so type 1 needs 6
            // tech, 21 logic, 6 graphics and 0 sound.
            float modder = Random.Range(1.1f, Mathf.Min((globs.day / 336f) * 1.75f, 35f));
            int type = Random.Range(0, names.Length);
            modder = Mathf.Round(modder);
            modder = Mathf.Max(1, modder);
            types[i] = type;
            RequiredStats[i, 0] = (int)(Mathf.Round(techmod[type] * modder));
            RequiredStats[i, 1] = (int)(Mathf.Round(logicmod[type] * modder));
            RequiredStats[i, 2] = (int)(Mathf.Round(graphicsmods[type] * modder));
            RequiredStats[i, 3] = (int)(Mathf.Round(soundmod[type] * modder));
            // The reward is 20 to 55% of the total required points, rounded. Those 33 points with
            // a factor of 0.4 give 13, shown as $13K. Research flag 13 raises the reward by half
            // and rounds again.
            rewards[i] = Mathf.RoundToInt((RequiredStats[i, 0] + RequiredStats[i, 1] + RequiredStats[i, 2] + RequiredStats[i, 3]) * Random.Range(0.2f, 0.55f));
            if(globs.researchstatus[13] == true)
            {
                rewards[i] = Mathf.RoundToInt(rewards[i] * 1.5f);
            }
            // The integer Random.Range excludes its upper bound, so lengths run from 11 to 83
            // days.
            lengths[i] = Random.Range(11, 84);
        }

        // Clears all three highlights, then highlights the assigned team again if WIPContract
        // already has one.
        teambuttons[0].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[1].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[2].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        if (WIPContract.assignedTeam > 0)
        {
            teambuttons[WIPContract.assignedTeam - 1].transform.GetChild(0).gameObject.GetComponent<Image>().color = mycolor;
        }
        Changed();
    }

    public void AcceptContract()
    {
        // A new random UID is drawn on every call, even when no team has been chosen.
        WIPContract.UID = Random.Range(int.MinValue, int.MaxValue);
        WIPContract.type = 1;
        if (WIPContract.assignedTeam > 0) // valid contract
        {
            WIPContract.name = TextObj[0].text;
            WIPContract.startDate = globs.day;
            // The contract's length in days goes into supportlevel, and endDate is left open at
            // int.MaxValue.
            WIPContract.endDate = int.MaxValue;
            WIPContract.supportlevel = lengths[position];
            WIPContract.reward = rewards[position];
            switch (WIPContract.assignedTeam)
            {
                case 1: ProjectManager.me.team1Queue.Enqueue(WIPContract);
                    break;
                case 2: ProjectManager.me.team2Queue.Enqueue(WIPContract);
                    break;
                case 3: ProjectManager.me.team3Queue.Enqueue(WIPContract);
                    break;
            }
            // WIPContract is replaced so that later edits on this panel do not touch the project
            // just queued.
            WIPContract = new Project();
        }

        // resetEverything runs whether or not anything was queued.
        ProjectManager.resetEverything();
    }

    public void UpdateTeam(int a)
    {
        // assignedTeam is 1-based while the button index a is 0-based, so a = 1 selects team 2.
        WIPContract.assignedTeam = (a + 1);
        teambuttons[0].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[1].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[2].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[a].transform.GetChild(0).gameObject.GetComponent<Image>().color = mycolor; // highlight selected team
    }

    /// <summary>
    /// Each button has three slots: slot 0 holds the team's current project while it is working,
    /// and slots 1 and 2 hold the first two queued projects. All slots are cleared first so that
    /// old names do not remain.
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

        Project[] queueList;

        queueList = ProjectManager.me.team1Queue.ToArray();
        if (ProjectManager.me.teamWorking[0] == true)
        {
            teambuttons[0].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[0].name;
        }
        if(queueList.Length >= 1)
        {
            teambuttons[0].GetComponent<TeamButtonHolder>().queue[1].text = queueList[0].name;
        }
        // Once two projects are queued, the team's button is disabled, so no third project can be
        // assigned to that team from this panel.
        if(queueList.Length >= 2)
        {
            teambuttons[0].GetComponent<TeamButtonHolder>().queue[2].text = queueList[1].name;
            teambuttons[0].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
        } else
        {
            teambuttons[0].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
        }

        queueList = ProjectManager.me.team2Queue.ToArray();
        if (ProjectManager.me.teamWorking[1] == true)
        {
            teambuttons[1].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[1].name;
        }
        if (queueList.Length >= 1)
        {
            teambuttons[1].GetComponent<TeamButtonHolder>().queue[1].text = queueList[0].name;
        }
        if (queueList.Length >= 2)
        {
            teambuttons[1].GetComponent<TeamButtonHolder>().queue[2].text = queueList[1].name;
            teambuttons[1].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
        }
        else
        {
            teambuttons[1].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
        }

        queueList = ProjectManager.me.team3Queue.ToArray();
        if (ProjectManager.me.teamWorking[2] == true)
        {
            teambuttons[2].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[2].name;
        }
        if (queueList.Length >= 1)
        {
            teambuttons[2].GetComponent<TeamButtonHolder>().queue[1].text = queueList[0].name;
        }
        if (queueList.Length >= 2)
        {
            teambuttons[2].GetComponent<TeamButtonHolder>().queue[2].text = queueList[1].name;
            teambuttons[2].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
        }
        else
        {
            teambuttons[2].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
        }
    }
}
