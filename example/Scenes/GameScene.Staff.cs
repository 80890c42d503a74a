// Staff and offices: the office buildings with a desk and avatar per chair, the
// location bar, and the staff window (staff list, hiring, team view, training, certification).
using Apex.Steering;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	/// <summary>
	/// Builds seven office buildings, each with a lounge group point of four spots and twenty
	/// desks, then the location bar and the staff window; Build has already created ewm, and this
	/// replaces the placeholder pics and avs arrays it gave it.
	/// </summary>
	static partial void Staff ()
	{
		// Four model sprites, model0 to model3; the hire handler later splits them by index, 0 and
		// 1 male and 2 and 3 female, so their order matters.
		ewm.pics = StaffSprites ("model", 4);
		Sprite[] statpics = StaffSprites ("stat", 4);
		GameObject[] buildings = new GameObject[7];
		// One avatar per chair of each building, stored at building * 20 + chair; building 3,
		// chair 7 lands at slot 67 of the 140.
		ewm.avs = new EmployeeAvatarHandler[7 * 20];
		// Stays null until the first desk is built; every later desk is a clone of that first one.
		GameObject desk = null;
		for (int l = 0; l < 7; l++)
		{
			// Each building is a root: avatars find the lounge's GroupPoint at root child 0, child 0.
			buildings[l] = Go ("Building" + l);
			GroupPoint gp = Go<GroupPoint> ("GroupPoint", Go ("Lounge", buildings[l]));
			gp.transform.localPosition = new Vector3 (-4, 0, 4);
			gp.points = new point[4];
			for (int p = 0; p < 4; p++)
			{
				gp.points[p] = Go<point> ("Spot" + p, gp.gameObject);
				// p % 2 picks the column and p / 2 the row, so the spots form a 1.4-wide square
				// centred on the group point: p = 0 sits at (-0.7, 0, -0.7) and p = 3 at (0.7, 0,
				// 0.7).
				gp.points[p].transform.localPosition = new Vector3 (p % 2 * 1.4f - .7f, 0, p / 2 * 1.4f - .7f);
				// Yaws of 45, 135, 225 and 315 degrees, one for each spot.
				gp.points[p].transform.localEulerAngles = new Vector3 (0, 45 + 90 * p, 0);
			}
			for (int c = 0; c < 20; c++)
			{
				// The first pass builds the desk under building 0 and keeps it in desk; each later
				// pass clones it under the current building, so every desk has the same children.
				GameObject d = desk == null ? desk = OfficeDesk (buildings[l], statpics) : Object.Instantiate (desk, buildings[l].transform);
				d.name = "Desk" + l + "_" + c;
				// Five desks across and four deep, 2 apart; chair 7 sits at (4, 0, 2).
				d.transform.localPosition = new Vector3 (c % 5 * 2, 0, c / 5 * 2);
				// Child 2 is the Worker seat that OfficeDesk adds after the canvas and the
				// supplies; clones keep that order.
				EmployeeAvatarHandler av = ewm.avs[l * 20 + c] = d.transform.GetChild (2).GetComponent<EmployeeAvatarHandler> ();
				av.location = l;
				av.chair = c;
			}
		}

		// A root of its own, so the camera and managers are awake before the navigator's OnEnable.
		GameObject offices = Go ("OfficeCanvas");
		offices.AddComponent<Canvas> ();
		offices.AddComponent<buildingReferences> ().buildings = buildings;
		// The arrows and the buy button call the navigator's own methods, so it is created first
		// and passed as their target.
		locationnavigator nav = Go<locationnavigator> ("Location", Go ("LocationBar", offices));
		GameObject n = nav.gameObject;
		Button ("LeftArrow", n, nav, "leftarrow");
		nav.locationtext = Label ("LocationName", n);
		Button ("RightArrow", n, nav, "rightarrow");
		nav.purchaseobject = Go ("PurchaseBox", n);
		nav.costtext = Label ("OfficeCost", nav.purchaseobject);
		nav.purchasebtn = Button ("BuyOffice", nav.purchaseobject, nav, "purchase");
		nav.purchasebtntext = Label ("BuyOfficeText", nav.purchasebtn.gameObject);

		// Runs after ewm.pics is set, because the hire handler reads its four sprites.
		StaffWindow ();
	}

	/// <summary>
	/// Makes n blank sprites named name plus index, so ("stat", 4) gives stat0 to stat3.
	/// </summary>
	static Sprite[] StaffSprites (string name, int n)
	{
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++) s[i] = new Sprite { name = name + i };
		return s;
	}

	/// <summary>One desk: [0] its canvas (nametag, bubble, training bar), [1] the supplies with the
	/// play-back object, [2] the seat's avatar with one animated model per character.</summary>
	static GameObject OfficeDesk (GameObject building, Sprite[] statpics)
	{
		GameObject d = Go ("Desk", building);
		GameObject canv = Go ("DeskCanvas", d);
		canv.AddComponent<Canvas> ();
		GameObject supplies = Go ("PREF_office_supplies_02", d);
		GameObject seat = Go ("Worker", d);
		seat.transform.localPosition = new Vector3 (0, 0, .6f);
		seat.AddComponent<SteerableUnitComponent> ();
		EmployeeAvatarHandler av = seat.AddComponent<EmployeeAvatarHandler> ();
		av.Avatars = new GameObject[4];
		// Four animated models, one for each index that the hire handler's model arrays use (0 to
		// 3).
		for (int i = 0; i < 4; i++) av.Avatars[i] = Go<Animator> ("Model" + i, seat).gameObject;
		av.nametag = Label ("Nametag", canv);
		av.bubbles = new[] { Image ("Bubble", canv) };
		av.statpics = statpics;
		// The training bar runs from 0 to 1, and its object doubles as trainobj, the parent of the
		// training text.
		av.trainingslider = Slider ("TrainingBar", canv, 0, 1);
		av.trainobj = av.trainingslider.gameObject;
		av.traintext = Label ("TrainingText", av.trainobj);
		av.playb = Go ("Playback", supplies);
		return d;
	}

	static void StaffWindow ()
	{
		// The window starts closed; Opener adds both its close button and the HUD button that
		// opens it.
		GameObject win = Window ("StaffWindow");
		Opener ("OpenStaff", win);
		PanelManager tabs = Go<PanelManager> ("StaffTabs", win);
		GameObject body = Go ("StaffBody", win);
		// The tab manager holds only the body as a panel; the three tab buttons below pass indices
		// 0 to 2 to GoToPanel.
		tabs.panels = new[] { body };
		TextMeshProUGUI header = Label ("StaffHeader", body);
		// Children 1-3 are the tabs; child 4 is the training menu the staff rows open.
		GameObject list = StaffPanel ("Manage Employees", body), hire = StaffPanel ("Hire", body), team = StaffPanel ("Team", body);
		// These start inactive and are opened from the training menu rather than from the tabs.
		GameObject training = Go ("_Training", body, false), courses = Go ("_TrainCourses", body, false), certify = Go ("_Certification", body, false);
		string[] tabNames = { "StaffTab", "HireTab", "TeamTab" };
		tabs.ButtonObjs = new GameObject[3];
		tabs.TextObjs = new TextMeshProUGUI[3];
		for (int i = 0; i < 3; i++)
		{
			Button b = Button (tabNames[i], tabs.gameObject, tabs, "GoToPanel", i);
			tabs.ButtonObjs[i] = b.gameObject;
			tabs.TextObjs[i] = Label ("TabText", b.gameObject);
		}

		// An inactive template under the canvas; both staff lists get this same row.
		GameObject row = Go ("EmployeeRow", canvas, false);
		EmployeeGeneralTemplateHandler eg = row.AddComponent<EmployeeGeneralTemplateHandler> ();
		StaffCard (eg, "Emp", "FireEmployee");
		// ConfirmCancel exists only after StaffCard sets it, so these buttons must come after that
		// call.
		Button ("ConfirmFire", eg.ConfirmCancel, eg, "confirm");
		Button ("CancelFire", eg.ConfirmCancel, eg, "Cancel");
		eg.trainButtonArea = Go ("TrainArea", row);
		Button ("TrainEmployee", Go ("TrainBox", eg.trainButtonArea), eg, "train");

		StaffList (list, row, header, "Page").total = Label ("PayrollTotal", list);
		ManageEmployeeHandler teamList = StaffList (team, row, header, "TeamPage");
		// Only the team list has this flag set; its ShowTeam buttons pass 0 to 2 to
		// SwitchTeamView.
		teamList.seconday = true;
		for (int i = 0; i < 3; i++) Button ("ShowTeam" + (i + 1), team, teamList, "SwitchTeamView", i);

		GameObject candidate = Go ("CandidateRow", canvas, false);
		StaffCard (candidate.AddComponent<EmployeeHireTemplate> (), "Hire", "HireEmployee");
		hireEmployeeHandler heh = Go<hireEmployeeHandler> ("Candidates", hire);
		heh.template = candidate;
		heh.pm = tabs;
		// Sprites and model indices are parallel arrays: male choice 1 is sprite pics[1] with
		// model 1.
		heh.malesprites = new[] { ewm.pics[0], ewm.pics[1] };
		heh.malemodels = new[] { 0, 1 };
		heh.femalesprites = new[] { ewm.pics[2], ewm.pics[3] };
		heh.femalemodels = new[] { 2, 3 };

		TrainPanelHandler menu = Go<TrainPanelHandler> ("TrainMenu", training);
		menu.mainone = true;
		menu.mainpanel = training;
		menu.trainpanel = courses;
		menu.certifypanel = certify;
		menu.pm = tabs;
		// Slots 0 to 3 train stats 0 to 3, and slots 4 to 7 certify badges 0 to 3.
		menu.buttons = new Button[8];
		for (int i = 0; i < 4; i++) menu.buttons[i] = Button ("TrainStat" + i, menu.gameObject, menu, "Train", i);
		for (int i = 0; i < 4; i++) menu.buttons[4 + i] = Button ("CertifyBadge" + i, menu.gameObject, menu, "Certify", i);

		TrainPanelHandler course = Go<TrainPanelHandler> ("CourseList", courses);
		course.trainone = true;
		course.trainpanel = courses;
		course.pm = tabs;
		// Cost, time and label arrays are parallel by course index; course 1 costs 80 and takes
		// 14.
		course.TrainCost = new float[] { 20, 80, 350 };
		course.TrainTime = new float[] { 7, 14, 28 };
		course.TrainTypes = new TextMeshProUGUI[3];
		for (int i = 0; i < 3; i++) course.TrainTypes[i] = Label ("CourseText", Button ("Course" + i, course.gameObject, course, "ConfirmTrain", i).gameObject);

		TrainPanelHandler exam = Go<TrainPanelHandler> ("CertifyBox", certify);
		exam.certifyone = true;
		exam.certifypanel = certify;
		exam.pm = tabs;
		exam.certifycost = 100;
		exam.certifytime = 14;
		// The certify box has a single option, so TrainTypes has one label and ConfirmCertify
		// always gets 0.
		exam.TrainTypes = new[] { Label ("CertifyText", Button ("AttemptCertify", exam.gameObject, exam, "ConfirmCertify", 0).gameObject) };
	}

	/// <summary>
	/// Tab panels start inactive and each gets a ScrollRect.
	/// </summary>
	static GameObject StaffPanel (string name, GameObject parent)
	{
		GameObject g = Go (name, parent, false);
		g.AddComponent<ScrollRect> ();
		return g;
	}

	/// <summary>A staff list (rows from the row template) with its five page buttons.</summary>
	static ManageEmployeeHandler StaffList (GameObject panel, GameObject row, TextMeshProUGUI header, string page)
	{
		// The page buttons sit under "Pages" or "TeamPages".
		GameObject pages = Go (page + "s", panel);
		// The page prefix picks the handler's name: "Page" gives EmployeeList, and anything else
		// gives TeamList.
		ManageEmployeeHandler meh = Go<ManageEmployeeHandler> (page == "Page" ? "EmployeeList" : "TeamList", panel);
		meh.template = row;
		meh.header = header;
		meh.numberbuttons = new GameObject[5];
		// Button i passes i to changepage, so Page3 asks for index 2.
		for (int i = 0; i < 5; i++) meh.numberbuttons[i] = Button (page + (i + 1), pages, meh, "changepage", i).gameObject;
		return meh;
	}

	/// <summary>The parts a staff row and a candidate row share, set on the row's handler by name.</summary>
	static void StaffCard (MonoBehaviour h, string team, string primary)
	{
		GameObject g = h.gameObject;
		// Each name must match a public instance field of the handler's type exactly; an unknown
		// name makes GetField return null, so SetValue throws.
		SetField (h, "empName", Label (team + "Name", g));
		SetField (h, "secondaryHeader", Label (team + "Salary", g));
		SetField (h, "otherText", Label (team + "Location", g));
		SetField (h, "pic", Image ("Portrait", g));
		Slider[] stats = new Slider[4];
		for (int i = 0; i < 4; i++) stats[i] = Slider ("Stat" + i, g, 0, 1);
		SetField (h, "statSliders", stats);
		GameObject badges = Go ("Badges", g);
		Image[] b = new Image[8];
		for (int i = 0; i < 8; i++) b[i] = Image ("Badge" + i, badges);
		SetField (h, "badgesGameObject", badges);
		SetField (h, "badges", b);
		SetField (h, "teamtext", Label ("TeamText", g));
		Button[] teams = new Button[3];
		// The row prefix goes into the names, giving EmpTeam1 to EmpTeam3 on staff rows and
		// HireTeam1 to HireTeam3 on candidate rows, with indices 0 to 2.
		for (int i = 0; i < 3; i++) teams[i] = Button (team + "Team" + (i + 1), g, h, "ChangeTeam", i);
		SetField (h, "teamSelectButtons", teams);
		Button p = Button (primary, g, h, "firstPress");
		SetField (h, "primaryButton", p);
		SetField (h, "buttontext", Label ("ButtonText", p.gameObject));
		// The confirm box starts hidden.
		SetField (h, "ConfirmCancel", Go (team + "Confirm", g, false));
	}

	static void SetField (object o, string field, object v)
	{
		o.GetType ().GetField (field).SetValue (o, v);
	}
}
