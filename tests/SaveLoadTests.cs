/*
 * Checks founding, saving and loading a studio through the menus. NewGame founds a studio, and
 * SaveToMenu saves it and returns to the main menu. The tests read the shared game state through
 * G, write over save files in dataDir, and compare what comes back after a load.
 */
using System.IO;
using I2.Loc;
using UnityEngine;
using Xunit;

public class SaveLoadTests : GameTest
{
	static _main G => _main.vars ();
	/// <summary>
	/// Character2 and Hard are what the first test sees as characterModel 2 and difficulty 2.
	/// </summary>
	void NewGame (string studio) => Do ("click NewGame", "type StudioName " + studio, "type PlayerName Ada", "set Character2 true", "click Hard", "click StartGame", "wait 1.5");
	void SaveToMenu () => Do ("key Escape", "click SaveGame", "wait 0.2", "key Escape", "click MainMenu", "wait 0.2");

	[Fact]
	public void NewGameFoundsTheStudioWithThePlayerAsFirstEmployee ()
	{
		NewGame ("Pixel Forge");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (("Pixel Forge", "Ada", 300f, 2), (G.studioname, G.playername, G.money, G.difficulty));
		EmployeeData boss = Assert.Single (G.EmployeeData);
		Assert.Equal (("Ada", 2, true), (boss.name, boss.characterModel, boss.isBoss));
		Assert.True (G.Locations[0].owned && G.Locations[0].EmpUID[0] == boss.UID && !G.Locations[1].owned);
		// Each of these history lists starts with one zero entry, and me1 starts with the opening
		// 300.
		Assert.All (new[] { G.exp1, G.exp9, G.rev8 }, l => Assert.Equal (new[] { 0f }, l));
		Assert.Equal (new[] { 300f }, G.me1);
		Assert.Single (G.PRServices);
	}

	[Theory]
	[InlineData (null)]
	[InlineData ("not a save")]
	[InlineData ("{\"1game\":{}}")]
	public void LoadOpensTheSavedStudioAndAMissingOrBrokenSaveShowsTheError (string broken)
	{
		NewGame ("Alpha");
		SaveToMenu ();
		NewGame ("Beta");
		SaveToMenu ();
		string file = Path.Combine (dataDir, "1.txt");
		// Only 1.txt is missing or damaged. The first save entry shows the missing-file error and
		// stays on the menu at level 0, while the second entry still loads Alpha.
		if (broken == null) File.Delete (file); else File.WriteAllText (file, broken);
		Do ("click LoadGame", "click LoadSave");
		Assert.Equal ("SaveInfo: " + ScriptLocalization.Get ("errormissingfilerestart"), Show ("SaveInfo"));
		Assert.Equal (0, Application.loadedLevel);
		Do ("click LoadSave#2", "wait 0.2");
		Assert.Equal ((1, "Alpha", true), (Application.loadedLevel, G.studioname, G.loadedgame));
	}

	[Fact]
	public void ASavedGameLoadsBackWithItsWholeState ()
	{
		NewGame ("Alpha");
		Do ("key Escape");
		ProjectManager pm = ProjectManager.me;
		// Wip is both team 1's running project and an entry of completedVideoGames, so the load
		// must rebuild it as one shared object.
		Project wip = new Project { name = "Wip", endDate = 999 };
		pm.teamProjects[0] = wip;
		pm.teamWorking[0] = true;
		pm.team1Queue.Enqueue (new Project { name = "Next" });
		Project sold = new Project { name = "Sold", releasestatus = 3 };
		sold.salesdata[0] = 500;
		G.completedVideoGames.Add (sold);
		G.completedVideoGames.Add (wip);
		G.money = 1234.5f;
		G.Locations[1].owned = true;
		int day = G.day;
		Do ("click SaveGame", "wait 0.2");
		Assert.False (Host.Find ("PauseMenuPanel").activeSelf);
		Do ("key Escape", "click MainMenu", "wait 0.2", "click LoadGame", "click LoadSave", "wait 0.2");

		// The load builds a new ProjectManager, so pm has to be taken again.
		Assert.NotSame (pm, ProjectManager.me);
		pm = ProjectManager.me;
		Assert.Equal ((day, 1234.5f, "Alpha", 2), (G.day, G.money, G.studioname, G.difficulty));
		Assert.Equal (("Ada", true), (G.EmployeeData[0].name, G.EmployeeData[0].isBoss));
		Assert.True (G.Locations[1].owned && G.Locations[0].ChairInUse[0]);
		Assert.Equal (("Wip", 999, true), (pm.teamProjects[0].name, pm.teamProjects[0].endDate, pm.teamWorking[0]));
		Assert.Same (pm.teamProjects[0], G.completedVideoGames[1]);
		Assert.Equal ("Next", pm.team1Queue.Peek ().name);
		Assert.Equal (500, G.completedVideoGames[0].salesdata[0]);
	}
}
