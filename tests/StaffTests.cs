/*
 * Tests staff and offices: buying locations, hiring into free chairs, pages of the employee list,
 * teams and firing, training and certification trips, and how employee work fills a project's
 * points. Each test founds a studio with NewGame, which passes any further UI commands straight
 * on. It then clicks through the staff, office and research screens, or edits EmployeeData and the
 * project queue directly. Results come from G's state, the boss through Boss, rendered text via
 * Show, and the output log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StaffTests : GameTest
{
	_main G => _main.vars ();
	EmployeeData Boss => G.EmployeeData[0];

	void NewGame (params string[] then)
	{
		Do ("click NewGame", "type StudioName Pixel Forge", "type PlayerName Ada", "click StartGame", "wait 1");
		Do (then);
	}

	[Fact]
	public void OfficesPageBuyAndRefuseWithoutMoney ()
	{
		NewGame ("click RightArrow");
		Assert.Equal ("LocationBar: Small Office | $150.00K | Purchase", Show ("LocationBar"));
		// From the 300 start, the $150K office leaves 150, which is too little for the $500K one
		// on the next page, so that button is refused.
		Do ("click BuyOffice", "wait 1", "click RightArrow");
		Assert.Equal (150, G.money);
		Assert.True (G.Locations[1].owned);
		Assert.Equal ("LocationBar: Office | $500.00K | Not Enough Money", Show ("LocationBar"));
		Do ("click BuyOffice");
		Assert.Contains ("BuyOffice is not interactable", output.ToString ());
		Assert.True (Engine.Find ("Building2").activeSelf && !Engine.Find ("Building1").activeSelf);
		Assert.Equal (7, maincam.me.orthographicSize);
	}

	[Fact]
	public void HireSeatsTheCandidateUntilNoChairIsFree ()
	{
		NewGame ("click OpenStaff", "click HireTab", "click HireTeam3#2", "click HireEmployee#2", "wait 0.5");
		EmployeeData e = G.EmployeeData[1];
		// The second candidate is hired for Team3, stored as team 2, and seated in chair 1 next to
		// the boss in chair 0.
		Assert.Equal (new[] { 0, 1, 2 }, new[] { e.location, e.chair, e.team });
		Assert.Equal ("Desk0_1: " + e.name, Show ("Desk0_1"));
		// Marking chairs 2 to 19 taken fills all 20 in the first location, and the candidate list
		// then comes up empty.
		for (int i = 2; i < 20; i++) G.Locations[0].ChairInUse[i] = true;
		Do ("click HireTab");
		Assert.Equal ("Candidates:", Show ("Candidates"));
	}

	[Fact]
	public void StaffPagesTeamsAndFiring ()
	{
		NewGame ("click OpenStaff");
		for (int i = 0; i < 10; i++) Do ("click HireTab", "click HireEmployee");
		// Ten hires plus the boss make eleven, so page 2 holds only the eleventh, index 10.
		Do ("click Page2");
		EmployeeData last = G.EmployeeData[10];
		Assert.Equal ($"EmployeeList: {last.name} | ${last.salary:N2}K/Month | Garage | Team | Fire", Show ("EmployeeList"));
		// EmpTeam2#3 moves the third employee to Team 2, stored as team 1. The first firing is
		// cancelled, so that employee stays.
		Do ("click Page1", "click EmpTeam2#3", "click TeamTab", "click ShowTeam2", "click FireEmployee", "click CancelFire");
		EmployeeData e = G.EmployeeData[2];
		Assert.Equal (1, e.team);
		Assert.Contains ("Team 2", Show ("StaffHeader"));
		Do ("click FireEmployee", "click ConfirmFire", "click StaffTab");
		Assert.DoesNotContain (e, G.EmployeeData);
		// Firing frees the employee's chair and desk, and with no one chosen the fire button is
		// turned off.
		Assert.False (G.Locations[0].ChairInUse[2]);
		Assert.Equal ("Desk0_2:", Show ("Desk0_2"));
		Assert.False (Host.Find ("FireEmployee").GetComponent<UnityEngine.UI.Button> ().interactable);
	}

	[Fact]
	public void TrainingAndCertificationTripsEndWithTheirResult ()
	{
		NewGame ("click OpenStaff", "click TrainEmployee", "click TrainStat2", "click Course0");
		Assert.True (Boss.isaway);
		Assert.Equal ("Desk0_0: Ada | Training", Show ("Desk0_0"));
		Do ("wait 9");
		Assert.Equal ("Desk0_0: Ada", Show ("Desk0_0"));
		Do ("click CloseStaffWindow", "click OpenStaff", "click TrainEmployee", "click CertifyBadge1");
		// Seed 0 makes this certification attempt fail.
		UnityEngine.Random.InitState (0);
		Do ("click AttemptCertify", "wait 16");
		Assert.Contains ("News: Ada\nfailed the certification exam.", output.ToString ());
	}

	[Fact]
	public void ANewHireSentTrainingBeforeTheWorkLoopReachesThemIsSeated ()
	{
		NewGame ("click OpenStaff");
		for (int i = 0; i < 9; i++) Do ("click HireTab", "click HireEmployee");
		// The tenth hire joins after a wait and is sent training at once, and the desk must still
		// show them seated with a training tag.
		Do ("wait 1", "click HireTab", "click HireEmployee", "click Page2", "click TrainEmployee", "click TrainStat0", "click Course0", "wait 1");
		Assert.Equal ("Desk0_10: " + G.EmployeeData[10].name + " | Training", Show ("Desk0_10"));
	}

	[Fact]
	public void TrainingCostsAndCapsStats ()
	{
		NewGame ();
		G.money = 1000;
		Boss.stats[0] = .9f;
		Do ("click OpenStaff", "click TrainEmployee", "click TrainStat0", "click Course2");
		// Course2 raises stat 0 from .9 to its cap of 1 and the other three to .31. It also grants
		// badge 4, costs 350 booked in exp2[0], and keeps the boss away 28 days.
		Assert.Equal (new[] { 1, .31, .31, .31 }, Boss.stats.Take (4).Select (s => System.Math.Round (s, 3)));
		Assert.True (Boss.badges[4]);
		Assert.Equal (650, G.money);
		Assert.Equal (350, G.exp2[0]);
		Assert.Equal (28, Boss.awayuntil - Boss.startaway);
		Boss.isaway = false;
		G.money = 10;
		// With only 10 money, neither the stat choice nor the course can be clicked.
		Do ("click CloseStaffWindow", "click OpenStaff", "click TrainEmployee", "click TrainStat0", "click TrainStat1", "click Course0");
		Assert.Contains ("TrainStat0 is not interactable", output.ToString ());
		Assert.Contains ("Course0 is not interactable", output.ToString ());
	}

	[Theory]
	[InlineData (0, true, true)]
	[InlineData (0, false, false)]
	[InlineData (1, false, true)]
	public void CertificationNeedsStatsAndCompletionsUnlessLucky (int seed, bool qualified, bool passes)
	{
		NewGame ("click OpenStaff", "click TrainEmployee", "click CertifyBadge3");
		// Each case costs 100 and a 14-day trip. Seed 0 passes only the qualified boss, while seed
		// 1 passes even an unqualified one.
		if (qualified) Boss.stats = new[] { .97f, .5f, .5f, .5f, 0, 0, 0, 0 };
		Boss.projectcompletions[3] = 1;
		UnityEngine.Random.InitState (seed);
		Do ("click AttemptCertify");
		Assert.Equal (passes, Boss.badges[3]);
		Assert.Equal (200, G.money);
		Assert.Equal (14, Boss.awayuntil - Boss.startaway);
	}

	[Fact]
	public void StaffTimeFillsOnlyTheStatsStillShortThenCompletesTheContract ()
	{
		NewGame ();
		Project p = new Project { type = 1, name = "Port", reward = 40, supportlevel = 50 };
		// Only stat 2 is required, so the boss's work adds 2 there and nothing elsewhere. The
		// reward of 40 takes 300 to 340 and counts one type-1 completion.
		p.requiredPoints[2] = 2;
		ProjectManager.me.team1Queue.Enqueue (p);
		Do ("wait 9");
		Assert.Equal (new[] { 0, 0, 2, 0 }, p.generatedPoints);
		Assert.False (ProjectManager.me.teamWorking[0]);
		Assert.Equal (340, G.money);
		Assert.Equal (1, Boss.projectcompletions[1]);
	}

	[Fact]
	public void EachFrameWorksForSeveralEmployees ()
	{
		NewGame ("click OpenStaff");
		for (int i = 0; i < 19; i++) Do ("click HireTab", "click HireEmployee");
		foreach (EmployeeData e in G.EmployeeData) e.stats = new[] { 1f, 1f, 1f, 1f, 0, 0, 0, 0 };
		Project p = new Project { type = 1, name = "Port", supportlevel = 99, requiredPoints = { [0] = 999, [1] = 999, [2] = 999, [3] = 999 } };
		ProjectManager.me.team1Queue.Enqueue (p);
		Do ("wait 10");
		// 20 workers with 0.385 s tasks: one visit a second each gives 200 points, two give 400.
		Assert.True (p.generatedPoints.Sum () > 300, p.generatedPoints.Sum () + " points");
	}

	[Fact]
	public void CrunchToolsSpeedsWorkOnTopOfTaskTracking ()
	{
		NewGame ();
		G.money = 1000;
		Boss.stats = new[] { .5f, .5f, .5f, .5f, 0, 0, 0, 0 };
		Project p = new Project { type = 1, name = "Port", supportlevel = 99, requiredPoints = { [2] = 999 } };
		ProjectManager.me.team1Queue.Enqueue (p);
		// Research row 2 is bought and 20 days measured; then row 3 is added, and the next 20 days
		// must bring over 15% more points.
		Do ("click OpenResearch", "click ResearchTab1", "click ResearchRow#2", "click CloseResearchWindow", "wait 20");
		int before = p.generatedPoints.Sum ();
		Do ("click OpenResearch", "click ResearchTab1", "click ResearchRow#3", "click CloseResearchWindow", "wait 20");
		Assert.True (G.researchstatus[5] && G.researchstatus[7]);
		Assert.True (p.generatedPoints.Sum () - before > before * 1.15, before + " then " + p.generatedPoints.Sum ());
	}

	[Fact]
	public void IdleWorkersWalkToTheLoungeAndBack ()
	{
		NewGame ();
		EmployeeAvatarHandler av = Boss.av;
		// Patience of 1 sends the idle boss to the lounge; raising it to 100 lets them walk back
		// and sit at the desk.
		av.patience = 1;
		Do ("wait 12");
		Assert.True (av.mycurrentpoint.arrived);
		Assert.Equal (av.mycurrentpoint.pos, av.transform.position);
		av.patience = 100;
		Do ("wait 75");
		Assert.True (av.anim.GetBool ("Sitting") && av.atdesk && !av.mycurrentpoint.occupied);
		Assert.Equal (av.chairpos, av.transform.localPosition);
	}
}
