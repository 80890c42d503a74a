using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

/// <summary>
/// Release screen for a pending game (panelnum 0), console (1) or online game (2), and the options
/// screen of a released console or online game. The ad tiers are set on the PR panel beside it
/// (panel 4 one-time for games, panel 5 monthly otherwise); this panel sets the price range and
/// the monthly investment, then reviews and releases the project.
/// </summary>
public class ReleaseGamePanelManager : MonoBehaviour
{
	public _main globs;
	public Project WIPGame = new Project();
	public int panelnum;
	public TextMeshProUGUI headertext;
	public TextMeshProUGUI costtext;
	public GameObject priceobj;
	public Button[] pricebuttons; // cheap, normal, expensive
	public GameObject investobj;
	public Slider investslider; // 0-5: third-party investment for a console, DLC budget for an online game
	public Button releasebutton;
	public GameObject reviewpanel;
	public MMOUpdateHandler mmoupdate; // the update screen of a released online game
	public GameObject updateobj; // leads there; shown for a released online game

	// One-time ad prices of PR panel 4.
	float[] adonetimecost = { 15, 50, 100, 100, 500, 1000 };
	// Monthly DLC budget of an online game, as SaleBoxManager charges it.
	float[] dlccosts = { 50f, 100f, 200f, 500f, 1000f, 1500f };

	void OnEnable()
	{
		globs = _main.vars();
		headertext.text = WIPGame.name;
		if (mmoupdate != null)
			mmoupdate.t = WIPGame;
		priceobj.SetActive(panelnum != 2);
		investobj.SetActive(panelnum != 0);
		setprice(WIPGame.priceRange);
		investslider.value = WIPGame.thirdpartyinvestment;
		updateobj.SetActive(panelnum == 2 && WIPGame.releasestatus == 2);
	}

	/// <summary>
	/// Publisher-backed games sell at price range 0 (a console's flag means something else). The
	/// chosen button is disabled to show it.
	/// </summary>
	public void setprice(int num)
	{
		bool locked = panelnum == 0 && WIPGame.isBackedByPublisher;
		if (locked)
		{
			num = 0;
		}
		WIPGame.priceRange = num;
		for (int i = 0; i < pricebuttons.Length; i++)
		{
			pricebuttons[i].interactable = i != num && !locked;
		}
	}

	public void setinvest()
	{
		WIPGame.thirdpartyinvestment = (int)investslider.value;
	}

	/// <summary>
	/// Ad cost of the project's tiers: tier 1 is entry i, tiers 2 to 4 are 0.33, 0.66 and all of
	/// entry i+3.
	/// </summary>
	float adcost(float[] c)
	{
		float x = 0;
		for (int i = 0; i < 3; i++)
		{
			switch (WIPGame.adsliders[i])
			{
			case 1: x += c[i]; break;
			case 2: x += c[i + 3] * 0.33f; break;
			case 3: x += c[i + 3] * 0.66f; break;
			case 4: x += c[i + 3]; break;
			}
		}
		return x;
	}

	float cost()
	{
		if (panelnum == 0)
		{
			return adcost(adonetimecost);
		}
		if (panelnum == 1)
		{
			return adcost(globs.hardwareCost) + globs.thirdpartyinvestmentcosts[WIPGame.thirdpartyinvestment];
		}
		return adcost(globs.hardwareCost) + dlccosts[WIPGame.thirdpartyinvestment];
	}

	void Update()
	{
		costtext.text = LocalizationManager.GetTermTranslation(panelnum == 0 ? "One Time Payment" : "Monthly") + ": $" + cost().ToString("N2") + "K";
		releasebutton.interactable = WIPGame.releasestatus != 1 || panelnum != 0 || cost() <= globs.money;
	}

	/// <summary>
	/// A pending project is released: a game pays its one-time ads, games are reviewed and their
	/// reviews shown, and releasedSales starts it from prevRev 0 on the next day. A released
	/// console or online game only keeps the new options.
	/// </summary>
	public void release()
	{
		globs = _main.vars();
		if (WIPGame.releasestatus == 1)
		{
			if (panelnum == 0 && cost() > 0)
			{
				globs.expenseothertype(cost(), 7);
				globs.PRServices[globs.day/336].games[globs.day/28%12] += cost();
			}
			if (panelnum != 1)
			{
				ReleasedProjectHandler.reviewGame(WIPGame);
			}
			WIPGame.prevRev = 0;
			WIPGame.startDate = globs.day;
			WIPGame.releasedatesetandwaiting = false;
			WIPGame.released = true;
			WIPGame.releasestatus = 2;
			if (panelnum != 1)
			{
				reviewpanel.GetComponent<ReviewGamePanelManager>().WIPGame = WIPGame;
				reviewpanel.SetActive(true);
			}
		}
		SaleBoxManager.me.gamemainpanel.SetActive(false);
	}
}
