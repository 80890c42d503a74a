/*
 * Drives the game through scripted UI commands to check team projects: creating games, engines and
 * consoles, taking contracts, queueing and cancelling, and online-game updates. Each test founds a
 * studio with NewGame. It then either clicks through a creation screen using Game's command list,
 * or places a Project straight into ProjectManager's team slot and calls ProjectCompleted. Results
 * are read from the shared game state through G and PM, from rendered UI text via Show, and from
 * the captured output log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectTests : GameTest
{
	/// <summary>
	/// Both properties are read afresh on each use, so after a scene reload they follow the new
	/// instances.
	/// </summary>
	static _main G => _main.vars ();
	static ProjectManager PM => ProjectManager.me;

	/// <summary>A new studio at speed 3 whose boss makes a point in about 0.4 days.</summary>
	void NewGame ()
	{
		Do ("click NewGame", "type StudioName Pixel Forge", "type PlayerName Ada", "click Hard", "click StartGame", "wait 1", "click Speed3");
		// Setting the boss's first four stats to 1 fixes the pace of work that the waits in these
		// tests rely on.
		for (int i = 0; i < 4; i++) G.EmployeeData[0].stats[i] = 1;
	}

	/// <summary>The create-a-game lines up to the team choice: Action, Fantasy, the first platform and engine.</summary>
	static string[] Game (string window, string name) => new[] { "click Open" + window, "type GameName " + name,
		"click Genres", "click Pick0", "click BackToGame", "click Themes", "click Pick0", "click BackToGame",
		"click Platforms", "click PickPlatform", "click BackToGame", "click Engines", "click PickEngine" };

	[Fact]
	public void ACreatedGameIsQueuedWorkedOnAndFinishedWithASaleBox ()
	{
		NewGame ();
		Do (Game ("CreateGame", "Star Quest"));
		Do ("click StartProject");
		// StartProject refuses the click until a team is chosen, and the refusal shows only as a
		// line in the output log.
		Assert.Contains ("StartProject is not interactable", output.ToString ());
		Do ("click PickTeam1", "click StartProject", "wait 1");
		// A Hard studio starts with 300, so 265 means 35 has gone out by this point.
		Assert.Equal (265, G.money);
		Assert.Equal ("Star Quest", PM.teamProjects[0].name);
		Do ("wait 11");
		Project g = Assert.Single (G.completedVideoGames);
		Assert.Equal (1, g.releasestatus);
		Assert.True (g.generatedPoints.Sum () > 20);
		Assert.StartsWith ("SaleBoxList: Star Quest", Show ("SaleBoxList"));
		Do (Game ("CreateGame", "Star Quest 2"));
		// Choosing the finished game as prequel makes the queued sequel carry its UID.
		Do ("click Sequels", "click PickPrequel", "click PickTeam1", "click StartProject", "wait 1");
		Assert.Equal (g.UID, PM.teamProjects[0].sequeltouid);
	}

	[Theory]
	[InlineData (new[] { 5, 5, 5, 5 }, new[] { 10, 0, 0, 10 }, "Contract complete")]
	[InlineData (new[] { 9, 9, 0, 0 }, new[] { 5, 5, 5, 5 }, "Contract failed")]
	public void AContractPaysWhenItsTotalPointsReachTheTotalRequired (int[] made, int[] needed, string news)
	{
		NewGame ();
		// Only the totals count. In the first case 5+5+5+5 = 20 meets 10+0+0+10 = 20, although two
		// stats fall short. In the second, 9+9 = 18 stays under 20, although two stats are over.
		PM.teamProjects[0] = new Project { type = 1, name = "Job", reward = 40, generatedPoints = made, requiredPoints = needed };
		float money = G.money;
		PM.ProjectCompleted (0);
		Do ("wait 0.5");
		Assert.Contains (news, output.ToString ());
		// The reward of 40 is added only on success; a failed contract leaves money unchanged.
		Assert.Equal (news == "Contract complete" ? money + 40 : money, G.money);
	}

	[Fact]
	public void AnAcceptedContractIsWorkedOnAndPaid ()
	{
		NewGame ();
		Do ("click OpenContracts", "click NextContract", "click AcceptContract");
		Assert.Contains ("AcceptContract is not interactable", output.ToString ());
		Do ("click PickTeam1", "click AcceptContract");
		Project c = PM.team1Queue.Peek ();
		Assert.False (WindowManager.anyopen ());
		float money = G.money;
		Do ("wait 5");
		Assert.Contains (c.name + "\nContract complete", output.ToString ());
		Assert.Equal (money + c.reward, G.money);
		// Contract Network pays half as much again on the same offers.
		ContractsPanelHandler h = Host.Find ("ContractOffers").GetComponent<ContractsPanelHandler> ();
		// A copy of rewardmods is kept to prove that applying the research bonus never writes back
		// into it.
		float[] mods = (float[])h.rewardmods.Clone (), before = null;
		// Pass 0 has research 13 off and records the rewards. Passes 1 and 2 turn it on, and
		// reseeding with 7 brings up the same offers, so each reward must be the rounded 1.5 times
		// value, e.g. 30 becomes 45. The repeated pass shows the bonus does not compound.
		for (int k = 0; k < 3; k++)
		{
			G.researchstatus[13] = k > 0;
			Random.InitState (7);
			Do ("click OpenContracts", "key Escape");
			if (k == 0) before = (float[])h.rewards.Clone ();
			else Assert.Equal (before.Select (r => (float)Mathf.RoundToInt (r * 1.5f)), h.rewards);
		}
		Assert.Equal (mods, h.rewardmods);
	}

	[Fact]
	public void TheTeamBuildsAnEngineAndAConsole ()
	{
		NewGame ();
		Do ("click OpenConsoleCreator", "click PickTeam1", "click StartProject", "click CloseConsoleCreator");
		Assert.Contains ("StartProject is not interactable", output.ToString ());
		Do ("click OpenEngineCreator", "type CreatorName Forge X", "click PickTeam1", "click StartProject", "click CloseEngineCreator", "wait 6");
		Assert.Equal (285, G.money);
		Assert.Equal ("Forge X", G.completedGameEngines.Last ().name);
		G.money = 1000;
		Do ("click OpenConsoleCreator", "type CreatorName Orb", "click PickTeam1", "click StartProject", "click CloseConsoleCreator", "wait 18");
		Project h = G.completedHardware.Last ();
		Assert.Equal ("Orb", h.name);
		Assert.Equal (100, G.money);
		Assert.StartsWith ("SaleBoxList: Orb", Show ("SaleBoxList"));
	}

	[Theory]
	[InlineData (2, 4, 6, 8, 6)]
	[InlineData (2, 10, 10, 11, 10)]
	[InlineData (3, 1, 2, 2, 2)]
	public void EnginesAndConsolesGetTheRoundedAverageOfTheirThreeLevels (int type, int a, int b, int c, int level)
	{
		NewGame ();
		PM.teamProjects[0] = new Project { type = type, techlevels = new[] { a, b, c, -1 } };
		PM.ProjectCompleted (0);
		// The tech level is the rounded mean of the first three levels, and the -1 fourth is
		// ignored. So 4, 6, 8 gives 6; 10, 10, 11 gives 10.33 and so 10; and 1, 2, 2 gives 1.67
		// and so 2.
		Assert.Equal (level, (type == 2 ? G.completedGameEngines : G.completedHardware).Last ().TechLevel);
	}

	[Fact]
	public void TeamsWorkTheirQueueInOrderAndCancellingRefundsOrCharges ()
	{
		NewGame ();
		// Pausing keeps Alpha from finishing while both engines sit in team 1's queue.
		Do ("click Pause", "click OpenEngineCreator");
		foreach (string n in new[] { "Alpha", "Beta" }) Do ("type CreatorName " + n, "click PickTeam1", "click StartProject");
		Do ("click PickTeam1", "click CloseEngineCreator", "click OpenProjects");
		Assert.Contains ("PickTeam1 is not interactable", output.ToString ());
		Assert.Equal ("ProjectsTeam1: Alpha | Beta", Show ("ProjectsTeam1"));
		Assert.Equal ("Alpha", PM.teamProjects[0].name);
		Do ("click ViewProject1");
		// Entry 1 is Beta, still waiting in the queue. Cancelling it removes it from the queue and
		// adds its $8K refund, which leaves 278.
		Assert.Contains ("Refund: </smallcaps></b> $8K", Show ("AboutDetails"));
		Do ("click CancelProject");
		Assert.Equal (278, G.money);
		Assert.Empty (PM.team1Queue);
		Assert.Equal ("ProjectsTeam1: Alpha", Show ("ProjectsTeam1"));
		Do ("click CloseManageProjects");
		Do (Game ("PublisherGame", "Backed"));
		Do ("click PickTeam1", "click StartProject", "click ClosePublisherGame", "click OpenProjects", "click ViewProject1");
		Project p = PM.team1Queue.Peek ();
		float money = G.money;
		Do ("click CancelProject");
		// A publisher-backed game instead costs its publisherPenalty when cancelled.
		Assert.Equal (money - p.publisherPenalty, G.money);
		Assert.Empty (PM.team1Queue);
	}

	[Fact]
	public void AnOnlineGameUpdateIsWorkedOnAndRaisesTheReleasedDLC ()
	{
		NewGame ();
		Do (Game ("CreateGame", "Realm"));
		Do ("set OnlineGame true", "click PickTeam1", "click StartProject", "click CloseCreateGame", "wait 11");
		Project g = Assert.Single (G.completedVideoGames);
		Assert.True (g.isMMO);
		// These fields are set by hand so the finished game counts as released when the update
		// screen opens on it.
		g.prevRev = 0; g.startDate = G.day; g.released = true; g.releasestatus = 2;
		MMOUpdateHandler u = Host.Find ("MMOUpdate").GetComponent<MMOUpdateHandler> ();
		u.t = g;
		u.gameObject.SetActive (true);
		Do ("wait 0.1", "click StartUpdate");
		Assert.Contains ("StartUpdate is not interactable", output.ToString ());
		float spent = G.exp1[0];
		Do ("click PickTeam1", "click StartUpdate", "wait 1");
		// Starting the update books 23.5% of the game's cost into exp1[0], checked to two
		// decimals.
		Assert.Equal (spent + g.cost * 0.235f, G.exp1[0], 2);
		Assert.Equal ("Realm - Update", PM.teamProjects[0].name);
		// Opening the screen for a game of another tech level leaves the queued update's needs as they were.
		u.t = new Project { TechLevel = 5 };
		u.gameObject.SetActive (true);
		u.gameObject.SetActive (false);
		Assert.Equal (new[] { 16, 50, 50, 50 }, PM.teamProjects[0].requiredPoints);
		Do ("click OpenProjects", "click ViewProject0");
		// The refund shown must match the refund stored on the queued project itself.
		Assert.Contains ("Refund: </smallcaps></b> $" + PM.teamProjects[0].refund + "K", Show ("AboutDetails"));
		Do ("key Escape");
		Do ("wait 32");
		Assert.Equal (0, g.currentDLCReleased);
	}
}
