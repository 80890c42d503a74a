/*
 * Generates three random job candidates whenever any owned location has a free chair, shows them
 * through a pool of template objects, and seats a chosen candidate in a chair. `reset` rebuilds
 * the candidate data and resizes the pool to match. `Hire` scans locations in order, claims the
 * first free chair, records the candidate's UID there and adds the candidate to the global
 * employee list. Both methods read the shared `_main.vars()` state, and `Hire` reaches the panel
 * manager through the static `me` set in `OnEnable`.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hireEmployeeHandler : MonoBehaviour {
	public GameObject template;
	public _main globs;
	/// <summary>
	/// Assigned in `OnEnable`; `Hire` goes through it to reach `pm`.
	/// </summary>
	public static hireEmployeeHandler me;
	public List<GameObject> Objs=new List<GameObject>();
	public List<EmployeeData> edata=new List<EmployeeData>();
	public PanelManager pm;
	public Sprite[] malesprites;
	public Sprite[] femalesprites;
	/// <summary>
	/// Read with the same random index as `malesprites`, so it needs at least as many entries as
	/// that array.
	/// </summary>
	public int[] malemodels;
	public int[] femalemodels;
	public string[] malenames={
		"Michael",
		"Steve",
		"Joe",
		"Caleb",
		"Alphonso",
		"George",
		"Adam",
		"Alex",
		"Bert",
		"Bob",
		"Bruce",
		"Brett",
		"Carl",
		"Chuck",
		"Curt",
		"Calvin",
		"Dale",
		"Don",
		"Dean",
		"Earl",
		"Eric",
		"Evan",
		"Edwin",
		"Fred",
		"Gus",
		"Hal",
		"Homer",
		"Harrison",
		"Ian",
		"Jack",
		"Josh",
		"Jose",
		"Jim",
		"Kirk",
		"Kenny",
		"Leo",
		"Lance",
		"Leonardo",
		"Luigi",
		"Larry",
		"Marco",
		"Matt",
		"Miles",
		"Ned",
		"Neil",
		"Neville",
		"Ollie",
		"Oscar",
		"Pablo",
		"Phil",
		"Pat",
		"Richard",
		"Rob",
		"Russell",
		"Ronald",
		"Sam",
		"Stan",
		"Ted",
		"Tom",
		"Thomas",
		"Vance",
		"Vincent",
		"Wally",
		"Will",
		"Walton",
		"Wes",
		"Zack"
		};
	public string[] femalenames={
		"April",
		"Allison",
		"Amy",
		"Barbara",
		"Brianna",
		"Celia",
		"Cayla",
		"Claudia",
		"Dee",
		"Dianna",
		"Dona",
		"Ellie",
		"Sophie",
		"Emma",
		"Elsa",
		"Felecia",
		"Flo",
		"Gloria",
		"Gretchen",
		"Helen",
		"Heidi",
		"Isabella",
		"Ida",
		"Jen",
		"Jackie",
		"Kaley",
		"Katy",
		"Lee",
		"Leia",
		"Melody",
		"Macie",
		"Megan",
		"Naomi",
		"Nicole",
		"Olivia",
		"Pam",
		"Peggy",
		"Rachael",
		"Rosanne",
		"Sally",
		"Sam",
		"Tammy",
		"Terry",
		"Valarie",
		"Vicki",
		"Wendy",
		"Zelda"
		};


	void	OnEnable () {
		me=this;
		globs=_main.vars ();
		reset();
	}

	public void reset(){
		globs= _main.vars();
		edata=new List<EmployeeData>();
		bool availableChairs=false;
		for(int j=0;j<globs.Locations.Count;j++){
			if(globs.Locations[j].owned){
				for(int chair=0;chair<globs.Locations[j].ChairInUse.Length;chair++){
					if(!globs.Locations[j].ChairInUse[chair]){
						availableChairs=true;
					}
					// Once a free chair is found, this break and the one after the chair loop stop
					// both scans.
					if(availableChairs){
						break;
					}
				}
			}
			if(availableChairs){
				break;
			}
		}

		if(availableChairs){
			for(int i=0;i<3;i++){
				EmployeeData newdata=new EmployeeData ();
				if(UnityEngine.Random.Range(0,2)==1){
					newdata.name=malenames[Random.Range(0,malenames.Length)];
					int j=UnityEngine.Random.Range(0,malesprites.Length);
					newdata.pic=malesprites[j];
					newdata.characterModel=malemodels[j];
				}else{
					newdata.name=femalenames[Random.Range(0,femalenames.Length)];
					int j=UnityEngine.Random.Range(0,femalesprites.Length);
					newdata.pic=femalesprites[j];
					newdata.characterModel=femalemodels[j];
				}
				float statscap=1.1f;
				// The cap starts at 1.1 and rises 0.05 for every 336 days, stopping at 2.4. For
				// example, day 672 gives 1.2, and the 2.4 limit is reached at day 8736.
				statscap=Mathf.Min(2.4f,statscap+(globs.day/336)*.05f);
				float remainingpts=UnityEngine.Random.Range(.3f,statscap);
				int randomTraitInitial=UnityEngine.Random.Range(0,4);
				// Salary scales with the candidate's total stat points: a 1.5–5 multiplier times
				// 0.3 up to the cap.
				newdata.salary=Random.Range(1.5f,5f)*remainingpts;
				// When research slot 2 is done, salary drops by 17.5%.
				if(globs.researchstatus[2]){
					newdata.salary=newdata.salary*.825f;
				}
				// Visits all four stats once, starting at a random index and wrapping with `% 4`.
				// Each stat takes up to 0.65 of what remains, so the total never exceeds
				// `remainingpts`. Example: with 1.0 points and a start at index 2, stat 2 gets
				// 0.5, stat 3 gets at most 0.5, and so on.
				for(int j=0;j<4;j++){
					newdata.stats[randomTraitInitial]=Random.Range(0f,Mathf.Min(.65f,Mathf.Min(1.0f,(remainingpts))));
					remainingpts-=newdata.stats[randomTraitInitial];
					randomTraitInitial=(randomTraitInitial+1)%4;
				}
				// Adding 0.01 keeps every stat above zero even when the draw left nothing.
				newdata.stats[0]+=.01f;
				newdata.stats[1]+=.01f;
				newdata.stats[2]+=.01f;
				newdata.stats[3]+=.01f;
				newdata.ID=Random.Range(int.MinValue,int.MaxValue);
				newdata.UID=Random.Range(int.MinValue,int.MaxValue);
				edata.Add(newdata);
			}
			// Makes the pool exactly three entries, one per candidate, adding or removing from the
			// front as needed; the loop below relies on indexes into `edata` and `Objs` matching.
			while(3>Objs.Count){
				GameObject newthing=Instantiate(template);
				newthing.transform.parent=this.transform;
				newthing.transform.localScale=new Vector3(1f,1f,1f);
				Objs.Add(newthing);
			}
			while(3<Objs.Count){
				GameObject newthing=Objs[0];
				Objs.RemoveAt(0);
				Destroy(newthing);
			}
			for(int i=0;i<Objs.Count;i++){
				Objs[i].GetComponent<EmployeeHireTemplate>().Data=edata[i];
				Objs[i].GetComponent<EmployeeHireTemplate>().Setup();
				Objs[i].SetActive(true);
			}
		}else{
			// With no free chair anywhere, no candidates are built and every pooled entry is
			// hidden.
			for(int i=0;i<Objs.Count;i++){
				Objs[i].SetActive(false);
			}
		}
		// Scrolls the parent `ScrollRect` back to the top.
		this.transform.parent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition=1;
	}
	/// <summary>
	/// Scans owned locations in list order and fills the first free chair. It writes the location
	/// and chair indexes onto `data`, then adds it to the employee list and returns to panel 0. If
	/// no chair is free, it only prints an error.
	/// </summary>
	public void Hire(EmployeeData data){
		bool availableChairs=false;
		for(int i=0;i<globs.Locations.Count;i++){
			if(globs.Locations[i].owned){
				for(int j=0;j<globs.Locations[i].ChairInUse.Length;j++){
					if(!globs.Locations[i].ChairInUse[j]){
						globs.Locations[i].ChairInUse[j]=true;
						globs.Locations[i].EmpUID[j]=data.UID;
						data.location=i;
						data.chair=j;
						availableChairs=true;
					}
					if(availableChairs){
						break;
					}
				}
			}
			if(availableChairs){
				break;
			}
		}
		if(availableChairs){
			globs.EmployeeData.Add(data);
			me.pm.GoToPanel(0);
		}else{
			print("ERROR - COULD NOT FIND PLACE FOR NEW EMPLOYEE");
		}
	}
}
