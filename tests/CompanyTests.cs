using System.Linq;
using UnityEngine.UI;
using Xunit;

public class CompanyTests : GameTest
{
	static _main G => _main.vars ();
	void NewGame () => Do ("click NewGame", "type StudioName Pixel Forge", "type PlayerName Ada", "click Hard", "click StartGame", "wait 1.5");
	static bool Usable (string name) => Host.Find (name).GetComponent<Button> ().interactable;

	[Fact]
	public void ALoanPaysOutAndIsRepaidInFullOnlyWithTheMoney ()
	{
		NewGame ();
		Do ("click OpenLoans", "click LoanButton1");
		Assert.Equal ((1800f, true, G.day + 336), (G.money, G.loanOut[1], G.loanDueDate[1]));
		Assert.Equal ("Loan1: Loan Amount: $1,500K | Due: <size=15>M</size>1 <size=15>D</size>2 <size=15>Y</size>2 | Due: $1,750K | Repay", Show ("Loan1"));
		G.money = 1700;
		Do ("click CloseLoansWindow", "click OpenLoans", "click LoanButton1");
		Assert.False (Usable ("LoanButton1"));
		Assert.True (G.loanOut[1]);
		G.money = 2000;
		Do ("click CloseLoansWindow", "click OpenLoans", "click LoanButton1");
		Assert.Equal ((250f, false, 1750f), (G.money, G.loanOut[1], G.exp4[0]));
		Assert.Equal ("Accept", Show ("LoanButton1").Split (": ")[1]);
	}

	[Fact]
	public void AnInstalmentIsTakenEachMonthAndTheLoanClosesAtItsDueDate ()
	{
		NewGame ();
		Do ("click OpenLoans", "click LoanButton0", "wait 27");
		Assert.Equal (600f, G.loanRemaining[0]);
		Do ("wait 1");
		Assert.Equal ((550f, 750f, 50f), (G.loanRemaining[0], G.money, G.exp4[0]));
		Assert.Contains ("Due: $550K", Show ("Loan0"));
		G.day = 335;
		Do ("wait 2");
		Assert.Equal ((337, false, 0, 50f), (G.day, G.loanOut[0], G.loanDueDate[0], G.exp4[1]));
	}

	[Fact]
	public void AnInvestorBuysAStakeAndCanBeBoughtOut ()
	{
		NewGame ();
		G.me1[0] = 500;
		Do ("click OpenInvestors");
		Assert.Equal (3, G.investoroffername.Count);
		float p = G.investorofferpercent[0], cash = G.investoroffercash[0];
		Assert.Equal (5 * p, cash, 3);
		Do ("click AcceptOffer");
		Assert.Equal (new[] { p }, G.investorpercentage);
		Assert.Equal ((cash * p / 100, cash), (G.exp9[0], G.rev3[0]));
		Assert.Equal (300 + G.rev3[0] - G.exp9[0], G.money, 3);
		Assert.StartsWith ("PercentageAvailable: Percentage Available: " + (49 - p) + "%", Show ("PercentageAvailable"));
		Assert.Equal ("Cost: $" + cash.ToString ("N2") + "K", Host.Find ("StakeInfo2").GetComponent<TMPro.TextMeshProUGUI> ().text);
		G.money = cash - 1;
		Do ("click CloseInvestorsWindow", "click OpenInvestors", "click Buyout");
		Assert.Single (G.investorname);
		G.money = cash;
		Do ("click CloseInvestorsWindow", "click OpenInvestors", "click Buyout");
		Assert.Equal ((0f, 0), (G.money, G.investorname.Count));
	}

	[Fact]
	public void OffersKeepToTheCapAndInvestorsShareLaterRevenue ()
	{
		NewGame ();
		G.me1[0] = 1000;
		G.investorname.AddRange (new[] { "A", "B" });
		G.investorpercentage.AddRange (new[] { 30f, 15f });
		Do ("click OpenInvestors");
		Assert.Equal ("PercentageAvailable: Percentage Available: 4%", Show ("PercentageAvailable"));
		Assert.All (G.investorofferpercent, q => Assert.InRange (q, 1, 4));
		Assert.Equal ("Cost: $150.00K", Host.Find ("StakeInfo2#2").GetComponent<TMPro.TextMeshProUGUI> ().text);
		float m = G.money;
		G.revenueothertype (200, 1);
		Assert.Equal ((90f, 200f, m + 110), (G.exp9[0], G.rev1[0], G.money));
		G.investorpercentage[1] = 19;
		Do ("click CloseInvestorsWindow", "click OpenInvestors");
		Assert.Empty (G.investoroffername);
		Assert.False (Host.Find ("AcceptOffer").activeInHierarchy);
	}

	[Fact]
	public void ResearchIsBoughtAndTakesEffect ()
	{
		NewGame ();
		Do ("click OpenResearch", "click ResearchTab2", "click ResearchRow");
		Assert.True (G.researchstatus[15]);
		Assert.Equal ((250f, 50f), (G.money, G.exp5[0]));
		Assert.StartsWith ("ResearchRow: <size=20>Engine Level 3", Show ("ResearchRow"));
		Do ("click CloseResearchWindow", "click OpenEngineCreator");
		Assert.Equal (2, Host.Find ("LogicLevel").GetComponent<Slider> ().maxValue);
	}

	[Fact]
	public void SpeedResearchIsOfferedOnItsOwnWhenAffordableAndCrunchToolsAloneSpeedsWork ()
	{
		NewGame ();
		Project p = new Project { type = 1, name = "Port", supportlevel = 99, requiredPoints = { [2] = 999 } };
		ProjectManager.me.team1Queue.Enqueue (p);
		Do ("wait 12");
		int before = p.generatedPoints.Sum ();
		G.money = 360;
		Do ("click OpenResearch", "click ResearchTab1");
		Assert.Equal (new[] { "Tech Workshops", "Task Tracking", "Agile Teams", "Crunch Tools", "Playtesting Lab" }, Titles ());
		Do ("click ResearchRow#4", "click ResearchRow#2");
		Assert.Equal ((false, true, 10f), (G.researchstatus[5], G.researchstatus[7], G.money));
		Assert.Equal (new[] { "Tech Workshops", "Task Tracking", "Agile Teams", "Playtesting Lab" }, Titles ());
		Do ("click CloseResearchWindow", "wait 12");
		Assert.True (p.generatedPoints.Sum () - before > before * 1.3, before + " then " + p.generatedPoints.Sum ());
	}

	static string[] Titles () => Host.Texts (Host.Find ("ResearchPages")).Where (t => t.StartsWith ("<size=20>")).Select (t => t.Substring (9, t.IndexOf ("</") - 9)).ToArray ();

	[Fact]
	public void PRServicesAreSetByTheSlidersChargedMonthlyAndShownInTheOverview ()
	{
		NewGame ();
		Do ("click OpenPR", "click PRTab1", "set FanWebsite 2", "set FanEvents 4");
		Assert.Equal (new[] { 2, 0, 4 }, G.fanServices);
		Assert.Equal ("PRPanel1: Fan Website - Monthly | $2.64K | Community Management - Monthly | $0K | Fan Events - Monthly | $25.00K", Show ("PRPanel1"));
		Do ("wait 28", "click PRTab2");
		Assert.Equal (27.64f, G.exp7[0], 3);
		Assert.Equal ("ThisMonth: $0.00K | $0.00K | $27.64K | $0.00K | $0.00K | $27.64K", Show ("ThisMonth"));
		G.day = 3400;
		Do ("click PRTab0", "set CEES 3");
		Assert.Equal (new[] { 0, 3, 0 }, G.conventionsServices);
		Assert.Equal ("PRPanel0: CEES Booth Budget - M1 Yearly | $231.00K", Show ("PRPanel0"));
	}

	[Fact]
	public void ChosenPRServicesSurviveSavingAndLoading ()
	{
		NewGame ();
		Do ("click OpenPR", "click PRTab1", "set FanWebsite 1", "set FanEvents 3", "click ClosePRWindow");
		Do ("key Escape", "click SaveGame", "wait 0.2", "key Escape", "click MainMenu", "wait 0.2", "click LoadGame", "click LoadSave", "wait 1");
		Do ("click OpenPR", "click PRTab1");
		Assert.Equal (new[] { 1, 0, 3 }, G.fanServices);
	}
}
