using UnityEngine;
using Xunit;

public class ClockTests : GameTest
{
	static _main G => _main.vars ();
	static bool Open (string name) => Host.Find (name).activeSelf;
	void NewGame () => Do ("click NewGame", "type StudioName Pixel Forge", "type PlayerName Ada", "click Hard", "click StartGame", "wait 1");

	[Fact]
	public void TimePassesPausesWhileAWindowIsOpenAndRunsAtTheChosenSpeed ()
	{
		NewGame ();
		int d = G.day;
		Do ("wait 3");
		Assert.InRange (G.day, d + 3, d + 4);
		Do ("click Speed2", "key Escape", "click Speed3");
		d = G.day;
		Do ("wait 2");
		Assert.True (Open ("PauseMenuPanel"));
		Assert.Equal (d, G.day);
		Do ("key Escape", "wait 2");
		Assert.InRange (G.day, d + 3, d + 5);
		Do ("click Speed3");
		d = G.day;
		Do ("wait 1");
		Assert.InRange (G.day, d + 2, d + 4);
	}

	[Theory]
	[InlineData ("click Pause", "click Speed1", 1)]
	[InlineData ("key Escape", "key Escape", 3)]
	public void ADayPassesOnlyWhileNotPaused (string pause, string resume, int speed)
	{
		NewGame ();
		Do ("click Speed3", pause, "wait 1");
		int d = G.day;
		Do ("wait 2");
		Assert.Equal (d, G.day);
		Do (resume, "wait 1");
		Assert.Equal (speed, Time.timeScale);
		Assert.InRange (G.day, d + speed - 1, d + speed + 1);
	}

	[Fact]
	public void YearEndAddsOneEntryPerListOpensAwardsAndChargesPRAndSalaries ()
	{
		NewGame ();
		Do ("click OpenStaff", "click HireTab", "click HireEmployee", "click CloseStaffWindow");
		float salary = G.EmployeeData[1].salary, money = G.money;
		G.day = 335;
		G.fanServices = new[] { 1, 0, 4 };
		G.conventionsServices = new[] { 0, 2, 0 };
		for (int i = 0; i < 40 && G.day < 336; i++) Do ("wait 0.05");
		var lists = new[] { G.exp1, G.exp2, G.exp3, G.exp4, G.exp5, G.exp6, G.exp7, G.exp8, G.exp9, G.rev1, G.rev2, G.rev3, G.rev4, G.rev5, G.rev6, G.rev7, G.rev8, G.com1, G.com2, G.com3, G.com4, G.com5, G.com6, G.com7, G.me1 };
		Assert.All (lists, l => Assert.Equal (2, l.Count));
		Assert.Equal (2, G.PRServices.Count);
		Assert.True (Open ("AwardsPanel"));
		Assert.Equal (28f, G.PRServices[1].fanservices[0], 3);
		Assert.Equal (115.5f, G.PRServices[1].conventions[0], 3);
		Assert.Equal (143.5f, G.exp7[1], 3);
		Assert.Equal (salary, G.exp1[1], 3);
		Assert.Equal (money - 143.5f - salary, G.money, 2);
		Assert.Equal (new[] { 12000f, 12450f }, G.com1);
		Assert.Equal (new[] { 9000f, 9300f }, G.com7);
	}

	[Fact]
	public void WindowsTabsPanelsAndNews ()
	{
		NewGame ();
		Do ("key Escape");
		Assert.True (Open ("PauseMenuPanel"));
		Do ("click OpenStudio", "key Escape", "click OpenStudio");
		Assert.False (Open ("PauseMenuPanel"));
		Assert.Equal (new Vector3 (-100, 20, -211), maincam.me.transform.position);
		Do ("click StudioOverview");
		Assert.Equal ("StudioTabs: Employees | Projects | Contracts | Employees", Show ("StudioTabs"));
		Do ("click StudioTab1");
		Assert.Equal ("StudioPages: Projects", Show ("StudioPages"));
		Assert.False (Host.Find ("StudioTab1").GetComponent<UnityEngine.UI.Button> ().interactable);
		Do ("click StudioBack");
		Assert.Equal ("StudioWindow: Overview", Show ("StudioWindow"));
		Do ("click CloseStudioWindow");
		Assert.False (Open ("StudioWindow"));
		Assert.Equal (G.Locations[0].camerapos, maincam.me.transform.localPosition);
		Do ("click OpenStaff", "click TrainEmployee", "click CertifyBadge0", "click AttemptCertify", "click CloseStaffWindow", "click Speed3");
		__MessageHandler news = __MessageHandler.me;
		for (int i = 0; i < 20 && !news.inprog; i++) Do ("wait 0.5");
		Do ("wait 0.5");
		Assert.Contains ("News: Ada\n", output.ToString ().Replace ("\r", ""));
		Assert.Equal (60, news.box.preferredHeight);
		Do ("wait 6");
		Assert.Equal (0, news.box.preferredHeight);
		Assert.False (news.inprog);
	}

	[Fact]
	public void BankruptcyResetsTheStudioAndTheTrialScreenHoldsUntilLeft ()
	{
		NewGame ();
		G.loanOut[0] = true;
		G.investorname.Add ("Angel");
		G.money = -1;
		Do ("wait 1");
		Assert.True (Open ("BankruptPanel"));
		Assert.Equal (1000, G.money);
		Assert.False (G.loanOut[0]);
		Assert.Empty (G.investorname);
		Do ("click CloseBankruptPanel");
		GameScene.Trial = true;
		Do ("key Escape", "click SaveGame", "wait 0.2", "key Escape", "click MainMenu", "wait 0.2", "click LoadGame", "click LoadSave", "wait 0.2");
		GameScene.Trial = false;
		Do ("key Escape");
		Assert.True (Open ("TrialWindow"));
		Assert.False (Open ("PauseMenuPanel"));
		Do ("click Speed3");
		Assert.Contains ("Speed3 is behind the trial window", output.ToString ());
		Assert.NotEqual (3, Time.timeScale);
		Do ("click PurchaseLink", "click ReturnHome", "wait 0.2");
		Assert.Contains ("URL opened: market://", output.ToString ());
		Assert.Equal (0, Engine.SceneIndex);
	}
}
