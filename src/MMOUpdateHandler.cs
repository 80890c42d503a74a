/*
 * Runs a panel that starts an update project for the existing project t. On enable it works out
 * four required stat points from t's tech level and a cost from t's cost, shows them, and
 * refreshes each team button's queue display. Update enables the start button only while
 * globs.money covers the cost and a team is picked. UpdateTeam records the picked team as 1 to 3.
 * startproject fills newproj, charges the cost and enqueues it on that team's ProjectManager
 * queue, then resets ProjectManager and closes all windows.
 */
using UnityEngine;
using TMPro;
using I2.Loc;
using UnityEngine.UI;

public class MMOUpdateHandler : MonoBehaviour {

    /// <summary>
    /// The project being updated: OnEnable reads its TechLevel and cost, and startproject copies
    /// its name and UID.
    /// </summary>
    public Project t = new Project();
    public Project newproj = new Project();
    public TextMeshProUGUI header;
    public TextMeshProUGUI[] TextObj;
    public StatPointBoxesUI Stats;
    public GameObject[] teambuttons;
    public float cost;
    public _main globs;
    /// <summary>
    /// Index 0 holds a third of the tier value and indices 1 to 3 hold the full tier value.
    /// </summary>
    private int[] RequiredStats = new int[4];
    public Button startproj;
    private Color mycolor = new Color(0.95f, 0.5f, 0.25f, 1f);
    /// <summary>
    /// Stat tiers by tech level. There are ten entries, so TechLevel 1 to 10 each pick one, and 0
    /// or below falls back to the first.
    /// </summary>
    public int[] reqs = new int[]{ 50, 125, 250 ,400 ,600 ,850 ,1100 ,1400 ,1800 ,2350 };

    void OnEnable(){
        globs = _main.vars( );
        newproj = new Project();
        // Example: TechLevel 3 picks reqs[2] = 250, which gives 83 (250/3 floored) here and 250
        // for the other three stats.
        RequiredStats[0] = Mathf.FloorToInt(reqs[Mathf.Max(0,(t.TechLevel -1 ))]/3f);
        RequiredStats[1] = reqs[Mathf.Max(0,(t.TechLevel -1 ))];
        RequiredStats[2] = reqs[Mathf.Max(0,(t.TechLevel -1 ))];
        RequiredStats[3] = reqs[Mathf.Max(0,(t.TechLevel -1 ))];
        // The update costs 23.5% of the project's cost, so a cost of 100 becomes 23.5 and shows as
        // $23.50K.
        cost = t.cost * 0.235f;
        for(int i = 0; i < 4; i++ ){
            Stats.TextObjs[i].text = RequiredStats[i].ToString("N0");
        }
        TextObj[0].text = "$" + cost.ToString("N2") + "K";

        teambuttons[0].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[1].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[2].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        checkTeamJobs();
        if(newproj.assignedTeam >= 0){
            teambuttons[newproj.assignedTeam].transform.GetChild(0).gameObject.GetComponent<Image>().color = mycolor;
        }

    }

    void Update(){
        // This is checked every frame so the button follows money changes and team selection.
        if(globs.money < cost || newproj.assignedTeam < 0 )
            startproj.interactable = false;
        else startproj.interactable = true;

    }


    public void startproject(){
        // Repeats the test from Update. If it fails, nothing is charged or queued, but the reset
        // and window close below still run.
        if(globs.money >= cost && newproj.assignedTeam >= 0){
            
            newproj.type = 1;
            // Cloned so the queued project keeps its own numbers when a later OnEnable rewrites
            // RequiredStats.
            newproj.requiredPoints = (int[])RequiredStats.Clone();
            newproj.cost = cost;
            newproj.name = t.name + " - " + LocalizationManager.GetTermTranslation("Update");
            // The source project's UID goes into miscint, which links this update to the project
            // it updates.
            newproj.miscint.Add(t.UID);
            newproj.isMMO = true;
            newproj.miscbool.Add(true);
            
            globs.expenseothertype(cost ,1);
            // Unity's integer Random.Range excludes its upper bound, so the UID is never
            // int.MaxValue.
            newproj.UID = Random.Range( int.MinValue, int.MaxValue);

            // assignedTeam is 1-based from UpdateTeam: case 1 goes to team1Queue, and so on.
            switch(newproj.assignedTeam){
            case 1:
                ProjectManager.me.team1Queue.Enqueue(newproj);
                break;
            case 2:
                ProjectManager.me.team2Queue.Enqueue(newproj);
                break;
            case 3:
                ProjectManager.me.team3Queue.Enqueue(newproj);
                break;
            }
        }
        ProjectManager.resetEverything();
        WindowManager.closeall();
    }


    /// <summary>
    /// a is the 0-based button index. The project stores a+1 while the highlight uses a, so a = 2
    /// marks teambuttons[2] and assigns team 3.
    /// </summary>
    public void UpdateTeam(int a){
        newproj.assignedTeam = a+1;
        teambuttons[0].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[1].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[2].transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;
        teambuttons[a].transform.GetChild(0).gameObject.GetComponent<Image>().color = mycolor;

    }

    /// <summary>
    /// Each team has three text slots: slot 0 shows its current project and slots 1 and 2 show its
    /// first two queued ones. The slots are cleared first so stale names vanish when a queue
    /// shrinks.
    /// </summary>
    public void checkTeamJobs(){
        teambuttons[2].GetComponent<TeamButtonHolder>().queue[2].text = string.Empty;
		teambuttons[2].GetComponent<TeamButtonHolder>().queue[1].text = string.Empty;
		teambuttons[2].GetComponent<TeamButtonHolder>().queue[0].text = string.Empty;

		teambuttons[1].GetComponent<TeamButtonHolder>().queue[2].text = string.Empty;
		teambuttons[1].GetComponent<TeamButtonHolder>().queue[1].text = string.Empty;
		teambuttons[1].GetComponent<TeamButtonHolder>().queue[0].text = string.Empty;

		teambuttons[0].GetComponent<TeamButtonHolder>().queue[2].text = string.Empty;
		teambuttons[0].GetComponent<TeamButtonHolder>().queue[1].text = string.Empty;
		teambuttons[0].GetComponent<TeamButtonHolder>().queue[0].text = string.Empty;

		Project[] arr = ProjectManager.me.team1Queue.ToArray();
		if(ProjectManager.me.teamWorking[0])
			teambuttons[0].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[0].name;
		if(arr.Length >= 1 )
			teambuttons[0].GetComponent<TeamButtonHolder>().queue[1].text = arr[0].name;
		// When two or more projects are queued, the team's button is made non-interactable;
		// otherwise it is enabled again.
		if(arr.Length >= 2){
			teambuttons[0].GetComponent<TeamButtonHolder>().queue[2].text = arr[1].name;
			teambuttons[0].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
		}
		else {
			teambuttons[0].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
		}


		arr = ProjectManager.me.team2Queue.ToArray();
		if(ProjectManager.me.teamWorking[1])
			teambuttons[1].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[1].name;
		if(arr.Length >= 1 )
			teambuttons[1].GetComponent<TeamButtonHolder>().queue[1].text = arr[0].name;
		if(arr.Length >= 2){
			teambuttons[1].GetComponent<TeamButtonHolder>().queue[2].text = arr[1].name;
			teambuttons[1].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
		}
		else {
			teambuttons[1].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
		}


		arr = ProjectManager.me.team3Queue.ToArray();
		if(ProjectManager.me.teamWorking[2])
			teambuttons[2].GetComponent<TeamButtonHolder>().queue[0].text = ProjectManager.me.teamProjects[2].name;
		if(arr.Length >= 1 )
			teambuttons[2].GetComponent<TeamButtonHolder>().queue[1].text = arr[0].name;
		if(arr.Length >= 2){
			teambuttons[2].GetComponent<TeamButtonHolder>().queue[2].text = arr[1].name;
			teambuttons[2].GetComponent<TeamButtonHolder>().buttonObj.interactable = false;
		}
		else {
			teambuttons[2].GetComponent<TeamButtonHolder>().buttonObj.interactable = true;
		}


    }


}
