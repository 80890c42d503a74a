using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TeamUtility.IO;
using DG.Tweening;

/// <summary>
/// Runs three team slots; slot 0, 1 and 2 take work from team1Queue, team2Queue and team3Queue.
/// </summary>
public class ProjectManager : MonoBehaviour {
	public static ProjectManager me;
    // manages the 3 slots for project devlopment	
	public Project[] teamProjects = new Project[3];
	public bool[] teamWorking = new bool[3];
	public bool[] projectactive = new bool[3]; // project is on and needs to be serialized
	public Queue<Project> team1Queue = new Queue<Project>(); //teams queue for what project to do next
	public Queue<Project> team2Queue = new Queue<Project>();
	public Queue<Project> team3Queue = new Queue<Project> (); 
	public List<Project> ActiveMMO = new List<Project> ();
	public Sprite[] pics;
	public _main globs;

	void Awake(){
		globs = _main.vars ();
		me = this;
	}

	void Start () {
		if (globs.loadedgame){
			// The loaded manager's state is copied over field by field and me is pointed back at
			// this instance.
			ProjectManager temp = _SaveManager.LoadProjectManager();
			team1Queue = temp.team1Queue;
			team2Queue = temp.team2Queue;
			team3Queue = temp.team3Queue;
			ActiveMMO = temp.ActiveMMO;
			teamProjects = temp.teamProjects;
			teamWorking = temp.teamWorking;
			projectactive = temp.projectactive;
			me = this;
		}
		// Empty slots get a placeholder so checkdate and ProjectCompleted can read type without a
		// null slot.
		for (int i = 0; i < teamProjects.Length; i++) {
			if (teamProjects[i] == null){
				teamProjects[i] = new Project();
			}
		}
		// Idle teams poll their queue once a second.
		InvokeRepeating ("checker",1f,1f);
	}
	
	/// <summary>
	/// A team dequeues only while idle. Engines, hardware and MMO contracts get a startDate here
	/// but keep their existing endDate.
	/// </summary>
	public void checker () {
		globs = _main.vars();
		int t_num = 0;
			if (teamWorking [t_num] == false && team1Queue.Count > 0) {
				teamWorking [t_num] = true;
				projectactive[t_num] = true;
				teamProjects [t_num] = team1Queue.Dequeue ();
				teamProjects[t_num].startDate = globs.day;
				if (teamProjects [t_num].type == 0){ // if a game, time length must be taken into account
					teamProjects[t_num].endDate = globs.day + teamProjects[t_num].daystocomplete;
				}
				if (teamProjects [t_num].type == 1){ // if a contract
					if (teamProjects[t_num].isMMO == false){ // not an mmo
						teamProjects[t_num].endDate = globs.day + teamProjects[t_num].supportlevel;
						teamProjects[t_num].startDate = globs.day;	
					}
				}
			}
			t_num = 1;
			if (teamWorking [t_num] == false && team2Queue.Count > 0) {
				teamWorking [t_num] = true;
				projectactive[t_num] = true;
				teamProjects [t_num] = team2Queue.Dequeue ();
				teamProjects[t_num].startDate = globs.day;
				if (teamProjects [t_num].type == 0){ // if a game, time length must be taken into account
					teamProjects[t_num].endDate = globs.day + teamProjects[t_num].daystocomplete;
				}
				if (teamProjects [t_num].type == 1){ // if a contract
					if (teamProjects[t_num].isMMO == false){ // not an mmo
						teamProjects[t_num].endDate = globs.day + teamProjects[t_num].supportlevel;
						teamProjects[t_num].startDate = globs.day;	
					}
				}
			}
			t_num = 2;
			if (teamWorking [t_num] == false && team3Queue.Count > 0) {
				teamWorking [t_num] = true;
				projectactive[t_num] = true;
				teamProjects [t_num] = team3Queue.Dequeue ();
				teamProjects[t_num].startDate = globs.day;
				if (teamProjects [t_num].type == 0){ // if a game, time length must be taken into account
					teamProjects[t_num].endDate = globs.day + teamProjects[t_num].daystocomplete;
				}
				if (teamProjects [t_num].type == 1){ // if a contract
					if (teamProjects[t_num].isMMO == false){ // not an mmo
						teamProjects[t_num].endDate = globs.day + teamProjects[t_num].supportlevel;
						teamProjects[t_num].startDate = globs.day;	
					}
				}
			}
	}

	public void checkdate(){
		for (int i = 0; i < teamProjects.Length; i++) {
			// Only games and non-MMO contracts are finished by date; engines, hardware and MMO
			// contracts are never completed from here.
			if (teamWorking[i] == true && teamProjects[i].type <= 1){
				if (teamProjects[i].type == 1 && teamProjects[i].isMMO){ continue; } // if we are dealing with an mmo that is still being worked on, dont check if we completed it
				// Strict comparison, so a project finishes on the first check after its end day,
				// not on it.
				if (teamProjects[i].endDate < globs.day){
					ProjectCompleted(i);
				}
			}
		}
	}

	public void ProjectCompleted(int teamnum){
		// The slot is freed first so the checker call in each case can hand the team its next
		// queued project. With an empty queue the finished project stays in the slot while the
		// team is idle.
		teamWorking [teamnum] = false;
		Project tp = new Project ();
		switch (teamProjects [teamnum].type) {
		case 0: // game
			tp = teamProjects[teamnum];
			tp.releasestatus = 1; // all games MUST be set to released once they move to completed
			globs.completedVideoGames.Add(tp);
			SaleBoxManager.me.addbox(tp,true);
			teamWorking [teamnum] = false; // off work team
			checker (); // recheck if anything in team queue
			break;
		case 1: // contract
			// Compares totals only, not each point category.
			if ((teamProjects [teamnum].generatedPoints [0] + teamProjects [teamnum].generatedPoints [1] + teamProjects [teamnum].generatedPoints [2] + teamProjects [teamnum].generatedPoints [3]) - (teamProjects [teamnum].requiredPoints [0] + teamProjects [teamnum].requiredPoints [1] + teamProjects [teamnum].requiredPoints [2] + teamProjects [teamnum].requiredPoints [3]) >= 0) { // if they all reached the goal
				if (teamProjects[teamnum].isMMO == false) {
					globs.revenueothertype (teamProjects [teamnum].reward, 2);
					__MessageHandler.NewMessage(pics[1],teamProjects[teamnum].name + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("contractcomplete"),false);
					for (int i = 0; i < globs.EmployeeData.Count; i++) {
						if (globs.EmployeeData [i].team == teamnum) {
							globs.EmployeeData [i].projectcompletions [1]++;
						}
					}
				} else {
					for (int i = 0; i < globs.completedVideoGames.Count; i++) {
						if (globs.completedVideoGames[i].UID == teamProjects[teamnum].miscint[0]){
							globs.completedVideoGames[i].currentDLCReleased++;
						}
					}
					for (int i = 0; i < globs.EmployeeData.Count; i++) {
						if (globs.EmployeeData [i].team == teamnum) {
							globs.EmployeeData [i].projectcompletions [0]++;
						}
					}
				}
			} else {
				// A failed contract pays nothing and adds no completion counts.
				__MessageHandler.NewMessage(pics[1],teamProjects[teamnum].name + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("contractfailed"),false);
			}
			teamWorking [teamnum] = false; // off work team
			checker (); // recheck if anything in team queue
			break;
		case 2: // game engine
			tp = teamProjects[teamnum];
			// Levels 4, 6, 8 give 6; 10, 10, 11 average 10.33, cap at 10 and round to 10. Unset -1
			// entries pull the average down.
			tp.TechLevel = Mathf.RoundToInt(Mathf.Min(10,((tp.techlevels[0]+tp.techlevels[1]+tp.techlevels[2])/3f))); // engine gets the average of the 3 techlevels set by the team, capped at 10
			tp.complexity = tp.TechLevel;
			tp.startDate = globs.day;
			// Evaluates to 67,200,000, well inside int range; every completed engine gets this
			// same value.
			tp.endDate = 2100 * 32 * 1000; // this is used as the date for all completed engines
			globs.completedGameEngines.Add(tp);
			teamWorking [teamnum] = false; // off work team
			checker (); // recheck if anything in team queue
			break;
		case 3: // hardware
			tp = teamProjects[teamnum];
			tp.TechLevel = Mathf.RoundToInt(Mathf.Min(10,((tp.techlevels[0]+tp.techlevels[1]+tp.techlevels[2])/3f))); // hardware gets the average of the 3 techlevels set by the team, capped at 10
			tp.complexity = tp.TechLevel;
			tp.releasestatus = 1; // set to released
			tp.iscustom = true;
			// New zeroed sales array so the hardware's sales tracking starts from nothing.
			tp.salesdata = new int[50];
			tp.salesdata[0] = 0;
			globs.completedHardware.Add(tp);
			SaleBoxManager.me.addbox(tp,false);
			teamWorking [teamnum] = false; // off work team
			checker (); // recheck if anything in team queue
			break;
		}
	}

	/// <summary>
	/// Flags each create-a-game panel that currently exists to reset; panels with no live instance
	/// are skipped.
	/// </summary>
	public static void resetEverything(){
		if (CreateAGamePanelHander.me != null){
			CreateAGamePanelHander.me.resetit = true;
		}
		if (publisherCreateAGamePanelHandler.me != null){
			publisherCreateAGamePanelHandler.me.resetit = true;
		}
	}
}
