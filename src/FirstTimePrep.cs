using UnityEngine;

/// <summary>
/// Sets up a fresh _main for a new studio: names, money, difficulty, the offices with the first
/// owned, the player seated as boss in office 0 chair 0, and the year-0 ledger entries.
/// </summary>
public class FirstTimePrep {
	// The offices EmployeeWorkManager seats people in (7 locations of 20 chairs); rent in thousands.
	static string[] officenames = {"Garage","Small Office","Office","Studio","Large Studio","Office Building","Headquarters"};
	static float[] officerents = {0,150,500,1500,4000,10000,25000};

	public static void Init(string playername, string studioname, float money, int saveslot, Sprite pic, int character, int difficulty){
		_main.init();
		_main g = _main.vars();
		g.playername = playername;
		g.studioname = studioname;
		g.money = money;
		g.difficulty = difficulty;
		g.saveslotnumber = saveslot;
		for (int i = 0; i < officenames.Length; i++){
			g.Locations.Add(new LocationData{name = officenames[i], rent = officerents[i], owned = i == 0, camerapos = new Vector3(0,10,-10), camerafov = 5 + i});
		}
		EmployeeData boss = new EmployeeData();
		boss.name = playername;
		boss.isBoss = true;
		boss.pic = pic;
		boss.characterModel = character;
		for (int i = 0; i < 4; i++){
			boss.stats[i] = .25f;
		}
		boss.ID = Random.Range(int.MinValue,int.MaxValue);
		boss.UID = Random.Range(int.MinValue,int.MaxValue);
		// Seated as hireEmployeeHandler.Hire seats a hire: location 0, chair 0.
		g.Locations[0].ChairInUse[0] = true;
		g.Locations[0].EmpUID[0] = boss.UID;
		g.EmployeeData.Add(boss);
		foreach (var l in new[]{g.exp1,g.exp2,g.exp3,g.exp4,g.exp5,g.exp6,g.exp7,g.exp8,g.exp9,g.rev1,g.rev2,g.rev3,g.rev4,g.rev5,g.rev6,g.rev7,g.rev8,g.me1})
			l.Add(0);
		addcompetitors(g);
		// The studio's value (me1), which investor offers are priced from, is its money.
		g.me1[0] = g.money;
		g.PRServices.Add(new PRService{year = 0});
	}

	/// <summary>
	/// Gives com1-com7 the rival studios' values for the year after their last entry, in thousands:
	/// competitors.csv holds each studio's name, then its value in year 1, 2, ...; past the table's
	/// end the last column's value stays.
	/// </summary>
	public static void addcompetitors(_main g){
		string[,] com = CSV.LoadCsv("competitors", 0);
		int col = Mathf.Min(g.com1.Count + 1, com.GetLength(1) - 1);
		var lists = new[]{g.com1,g.com2,g.com3,g.com4,g.com5,g.com6,g.com7};
		for (int i = 0; i < 7; i++)
			lists[i].Add(float.Parse(com[i, col]));
	}
}
