using UnityEngine;

/// <summary>
/// The day clock. Speed n sets Time.timeScale to n (0 paused, 1, 2, 3); a day lasts daylength
/// seconds of game time, so one real second per day at speed 1. Months are 28 days, years 336.
/// </summary>
public class SpeedControls : MonoBehaviour {
	const float daylength = 1f;
	static int speed = 1;
	static int saved = 1;
	// Open PauseWhenOpen windows; the speed stopped by the first comes back when the last closes.
	static int open;
	float t;

	// Each game scene starts running at speed 1 with no window holding it paused.
	void Awake(){
		open = 0;
		ChangeSpeeda(1);
	}

	public static void ChangeSpeeda(int n){
		speed = n;
		Time.timeScale = n;
	}
	public static void pause(){
		if (open++ == 0)
			saved = speed;
		ChangeSpeeda(0);
	}
	public static void resume(){
		if (open > 0 && --open == 0)
			ChangeSpeeda(saved);
	}

	void Update(){
		// deltaTime is scaled by timeScale, so no day passes while paused.
		t += Time.deltaTime;
		while (t >= daylength){
			t -= daylength;
			newday();
		}
	}

	void newday(){
		_main g = _main.vars();
		g.day++;
		// Ledgers get their new year's entry first, since today's sales already book into it.
		if (g.day % 336 == 0)
			newyear(g);
		if (g.day % 28 == 0){
			chargePR(g);
			chargesalaries(g);
		}
		// Stock consoles sell by year on the market, as releasedSales reads custom ones.
		foreach (Project h in g.completedHardware)
			if (!h.iscustom) h.adjustedsaledatatoday = h.salesdata[Mathf.Clamp((g.day - h.startDate)/336, 0, 49)];
		SaleBoxManager.me.releasedSales();
		ProjectManager.me.checkdate();
		loanManager.loancheck();
		if (g.day % 336 == 0)
			WindowManager.awards.SetActive(true);
		// Bankrupt: money below 0 at the end of a day.
		if (g.money < 0)
			WindowManager.bankruptpanel.SetActive(true);
	}

	/// <summary>
	/// Expense and revenue ledgers start the year at 0; competitor values (com1-com7) take the new
	/// year's figure from their table and the studio's value (me1) is its money, as FirstTimePrep
	/// starts them.
	/// </summary>
	void newyear(_main g){
		foreach (var l in new[]{g.exp1,g.exp2,g.exp3,g.exp4,g.exp5,g.exp6,g.exp7,g.exp8,g.exp9,
				g.rev1,g.rev2,g.rev3,g.rev4,g.rev5,g.rev6,g.rev7,g.rev8})
			l.Add(0);
		FirstTimePrep.addcompetitors(g);
		g.me1.Add(Mathf.Max(0, g.money));
		g.PRServices.Add(new PRService{year = g.day/336});
	}

	/// <summary>
	/// At each new month: fan services are monthly; conventions are yearly, in the month their
	/// slider names (E4 M6, CEES M1, PACS M9). Paid under the ads ledger type 7.
	/// </summary>
	void chargePR(_main g){
		int month = (g.day/28) % 12;
		int[] conmonth = {5,0,8};
		PRService pr = g.PRServices[g.day/336];
		for (int i = 0; i < 3; i++){
			float f = tiercost(g.fanServices[i], g.fanServicesCost, i);
			float c = month == conmonth[i] ? tiercost(g.conventionsServices[i], g.conventionsCost, i) : 0;
			pr.fanservices[month] += f;
			pr.conventions[month] += c;
			g.expenseothertype(f + c, 7);
		}
	}

	// Each month every employee's salary (in thousands) is paid under the project-cost ledger 1.
	void chargesalaries(_main g){
		float total = 0;
		foreach (EmployeeData e in g.EmployeeData)
			total += e.salary;
		g.expenseothertype(total, 1);
	}

	// Tier prices as PRGlobalPanelHandler shows them on opening: tier 1 is cost[i], tiers 2-4
	// are 0.33, 0.66 and 1 of cost[i+3].
	static float tiercost(int tier, float[] cost, int i){
		if (tier <= 0) return 0;
		if (tier == 1) return cost[i];
		return cost[i+3] * (tier == 2 ? .33f : tier == 3 ? .66f : 1f);
	}
}
