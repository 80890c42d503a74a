// The market's part of scene 1: the release screen with its ads and the reviews, the sales chart,
// the game and console reports, the company reports, the awards panel and the trends box.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	/// <summary>
	/// Awards works on wm.awardspanel and puts the trends box on hud, and Release hands mmoUpdate
	/// to the release manager, so these fields need setting before Market runs.
	/// </summary>
	static partial void Market ()
	{
		Release ();
		GameReports ();
		CompanyReports ();
		Awards ();
	}

	/// <summary>
	/// The review panel is built before the release panel because the release manager keeps a
	/// reference to it in rgp.reviewpanel.
	/// </summary>
	static void Release ()
	{
		GameObject reviews = Window ("ReviewPanel");
		ReviewGamePanelManager rgpm = reviews.AddComponent<ReviewGamePanelManager> ();
		rgpm.headertext = Label ("ReviewTitle", reviews);
		// There are six outlet names, one for each review box; box i shows outlets[i] in its
		// Outlet label.
		string[] outlets = { "Game Weekly", "Pixel Press", "Play Review", "Joystick Daily", "Level Up", "Score Board" };
		rgpm.revs = new ReviewObj[6];
		for (int i = 0; i < 6; i++)
		{
			ReviewObj r = rgpm.revs[i] = Go<ReviewObj> ("Review" + i, reviews);
			r.name = Label ("Outlet", r.gameObject, outlets[i]);
			r.blurb = Label ("Blurb", r.gameObject);
			r.score = Label ("ReviewScore", r.gameObject);
		}
		rgpm.scoreaveragetext = Label ("AverageScore", reviews);
		CloseButton (reviews);

		// The release window and its ReleaseGame and Ads parts are also stored in sbm's
		// gamemainpanel, gamereleasepanel and gameadvertisepanel fields.
		GameObject main = sbm.gamemainpanel = Window ("ReleasePanel");
		GameObject rel = sbm.gamereleasepanel = Go ("ReleaseGame", main);
		ReleaseGamePanelManager rgp = rel.AddComponent<ReleaseGamePanelManager> ();
		rgp.headertext = Label ("ReleaseTitle", rel);
		rgp.priceobj = Go ("PriceRange", rel);
		// The three price buttons call setprice with 0, 1 and 2, in the order cheap, normal,
		// expensive.
		rgp.pricebuttons = new[] { Button ("PriceCheap", rgp.priceobj, rgp, "setprice", 0), Button ("PriceNormal", rgp.priceobj, rgp, "setprice", 1), Button ("PriceExpensive", rgp.priceobj, rgp, "setprice", 2) };
		rgp.investobj = Go ("Investment", rel);
		// Investment runs in whole steps from 0 to 5 and calls setinvest on each change.
		rgp.investslider = Slider ("Invest", rgp.investobj, 0, 5, rgp, "setinvest");
		rgp.investslider.wholeNumbers = true;
		rgp.costtext = Label ("ReleaseCost", rel);
		rgp.releasebutton = Button ("ReleaseNow", rel, rgp, "release");
		rgp.reviewpanel = reviews;
		// This copies mmoUpdate as it stands now, so MMOUpdateWindow in the projects part has to
		// run before Release; otherwise null is stored here.
		rgp.mmoupdate = mmoUpdate;
		// MakeUpdate swaps windows. Its first listener closes the release window, and the one
		// added next opens the online-game update window.
		Button update = Button ("MakeUpdate", rel, main, "SetActive", false);
		update.onClick.AddPersistentListener (mmoUpdate.gameObject, "SetActive", true);
		rgp.updateobj = update.gameObject;

		GameObject ads = sbm.gameadvertisepanel = Go ("Ads", main);
		// The ads reuse PRGlobalPanelHandler but leave panelnumber unset, unlike PRPanel. Each
		// slider's change calls sliderChanged with its index, from 0 to 2.
		PRGlobalPanelHandler pr = ads.AddComponent<PRGlobalPanelHandler> ();
		string[] names = { "AdInternet", "AdTelevision", "AdEvents" };
		pr.slid = new MySlider[3];
		for (int i = 0; i < 3; i++)
		{
			Slider s = Slider (names[i], ads, 0, 4);
			s.wholeNumbers = true;
			s.onValueChanged.AddPersistentListener (pr, "sliderChanged", i);
			// Here the MySlider sits on the slider object itself, not on a row above it, so AdKind
			// and AdCost are children of the slider.
			MySlider m = pr.slid[i] = s.gameObject.AddComponent<MySlider> ();
			m.sliderObj = s;
			m.textObja = Label ("AdKind", s.gameObject);
			m.textObjb = Label ("AdCost", s.gameObject);
		}
		CloseButton (main);

		GameObject graph = sbm.gamesalegraph = Window ("SalesGraph");
		sbm.GPCM = graph.AddComponent<GameProfitChartManager> ();
		// Chart fills sbm.GPCM.ser through its out parameter with three series.
		sbm.GPCM.grph = Chart ("SalesChart", graph, 3, out sbm.GPCM.ser);
		CloseButton (graph);
	}

	static void GameReports ()
	{
		// The three custom platform sprites come first in pics, in the order steam, handheld,
		// mobile. The consoles from the CSV follow them, so console row r gets pics[r + 3].
		Sprite[] custom = { new Sprite { name = "steam" }, new Sprite { name = "customhandheld" }, new Sprite { name = "custommobile" } };
		string[,] consoles = CSV.LoadCsv ("listofconsolenamesfinalandpicnames", 0);
		Sprite[] pics = new Sprite[consoles.GetLength (0) + 3];
		// Console sprites take their names from column 1 of the CSV. For example, with 40 rows
		// pics has 43 entries, and pics[3] is named after consoles[0, 1].
		for (int i = 0; i < pics.Length; i++) pics[i] = i < 3 ? custom[i] : new Sprite { name = consoles[i - 3, 1] };

		GameObject about = Window ("AboutGame");
		GameObject body = Go ("AboutGameBody", about);
		GameObject details = Go ("GameDetails", body);
		AboutGameHandler agh = about.AddComponent<AboutGameHandler> ();
		GameProfitChartManagerV2 v2 = about.AddComponent<GameProfitChartManagerV2> ();
		// The game details hold eight info labels, four point labels and three platform rows, each
		// row with a picture and a name.
		agh.txt = Labels ("AboutInfo", details, 8);
		agh.stats = Go<StatPointBoxesUI> ("GamePoints", details);
		agh.stats.TextObjs = Labels ("GamePoint", agh.stats.gameObject, 4);
		agh.platforms = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			agh.platforms[i] = Go ("GamePlatform" + i, details);
			Image ("PlatformPic", agh.platforms[i]);
			Label ("AboutPlatformName", agh.platforms[i]);
		}
		// The game chart has three series, filled into v2.ser for the GameProfitChartManagerV2 on
		// the same window.
		v2.grph = Chart ("GameChart", body, 3, out v2.ser);
		agh.piclist = pics;
		agh.blank = new Sprite ();
		agh.left = Button ("PrevGame", about, agh, "leftar");
		agh.right = Button ("NextGame", about, agh, "rightar");
		Opener ("ViewGames", about);

		GameObject hw = Window ("AboutHardware");
		GameObject hbody = Go ("AboutHardwareBody", hw);
		GameObject hdetails = Go ("ConsoleDetails", hbody);
		hardwareSaleChartHandler hsc = hw.AddComponent<hardwareSaleChartHandler> ();
		// The console chart has two series.
		hsc.grph = Chart ("ConsoleChart", hbody, 2, out hsc.ser);
		AboutHardwareHandler ahh = hw.AddComponent<AboutHardwareHandler> ();
		ahh.allText = Labels ("ConsoleInfo", hdetails, 6);
		ahh.statText = Labels ("ConsoleLevel", hdetails, 4);
		// txt starts empty, and platpics holds only the three custom sprites, not the CSV
		// consoles.
		ahh.txt = new TextMeshProUGUI[0];
		ahh.consolePic = Image ("ConsolePic", hdetails);
		ahh.platpics = custom;
		ahh.left = Button ("PrevConsole", hw, ahh, "leftar");
		ahh.right = Button ("NextConsole", hw, ahh, "rightar");
		Opener ("ViewConsoles", hw);
	}

	static void CompanyReports ()
	{
		GameObject w = Window ("ProfitReport");
		ProfitChartManager pcm = w.AddComponent<ProfitChartManager> ();
		// The profit chart has four series and a WMG_X_Data_Provider child named ProfitData. The
		// competitor chart below has eight series, and the rating chart has one.
		pcm.grph = Chart ("ProfitChart", w, 4, out pcm.ser);
		Go<WMG_X_Data_Provider> ("ProfitData", pcm.grph.gameObject);
		Opener ("ViewProfitReport", w);

		w = Window ("CompetitorReport");
		CompetitorGraphManager cgm = w.AddComponent<CompetitorGraphManager> ();
		cgm.grph = Chart ("CompetitorChart", w, 8, out cgm.ser);
		Opener ("ViewCompetitorReport", w);

		w = Window ("RatingReport");
		AverageGameRatingChartHandler ar = w.AddComponent<AverageGameRatingChartHandler> ();
		ar.grph = Chart ("RatingChart", w, 1, out ar.ser);
		Opener ("ViewRatingReport", w);

		string[] ages = new string[10];
		// Age bands are five years wide: i = 0 gives "0-4" and i = 9 gives "45-49". The int plus
		// "-" turns the sum into a string before the next term is added.
		for (int i = 0; i < 10; i++) ages[i] = i * 5 + "-" + (i * 5 + 4);
		// The genre and device tables get 18 and 4 rows whose label cells are given no text.
		// panelnum follows the call order: 0 for genre, 1 for age, 2 for device.
		FanPanel ("FansByGenre", 0, new string[18]);
		FanPanel ("FansByAge", 1, ages);
		FanPanel ("FansByDevice", 2, new string[4]);

		w = Window ("YearlyReport");
		// There are three columns, each with four cells and a YearProfit child. All three share
		// the name YearColumn, so Host reaches the second one as YearColumn#2.
		for (int i = 0; i < 3; i++)
		{
			YearlyReportColumnHandler col = Go<YearlyReportColumnHandler> ("YearColumn", w);
			col.ColumnTextObjs = Labels ("YearCell", col.gameObject, 4);
			col.ProfitObj = Go ("YearProfit", col.gameObject);
		}
		Opener ("ViewYearlyReport", w);

		w = Window ("GeneralGraph");
		GeneralGraphPanelHandler gg = w.AddComponent<GeneralGraphPanelHandler> ();
		// The general chart has three series, filled into gg.series.
		gg.graph = Chart ("GeneralChart", w, 3, out gg.series);
		Opener ("ViewGeneralGraph", w);
	}

	/// <summary>A fans window: a table of label/value cell pairs and a total cell, and its pie.</summary>
	static void FanPanel (string name, int panelnum, string[] labels)
	{
		GameObject w = Window (name);
		AgeGroupPanelManager ag = w.AddComponent<AgeGroupPanelManager> ();
		ag.panelnum = panelnum;
		ag.table1 = Go ("FanTable", w);
		// Each label adds two Image cells, FanLabel and FanValue, each holding a Text label, and
		// one FanTotal follows at the end. For the age panel that makes 10 pairs plus the total:
		// 21 cells under FanTable.
		foreach (string l in labels)
		{
			Label ("Text", Image ("FanLabel", ag.table1).gameObject, l);
			Label ("Text", Image ("FanValue", ag.table1).gameObject);
		}
		Label ("Text", Image ("FanTotal", ag.table1).gameObject);
		// The pie gets a WMG_Data_Source on the same object.
		ag.grph = Go<WMG_Pie_Graph> ("FanPie", w);
		ag.data = ag.grph.gameObject.AddComponent<WMG_Data_Source> ();
		Opener ("View" + name, w);
	}

	static void Awards ()
	{
		// The awards window is not created here. The handler and boxes are added to the existing
		// wm.awardspanel.
		GameObject w = wm.awardspanel;
		AwardsPanelHandler aph = w.AddComponent<AwardsPanelHandler> ();
		aph.abp = new AwardBoxPointers[2];
		string[] titles = { "Game of the Year", "Runner-up" };
		for (int i = 0; i < 2; i++)
		{
			AwardBoxPointers b = aph.abp[i] = Go<AwardBoxPointers> ("Award" + i, w);
			b.pic = Image ("AwardPic", b.gameObject);
			// Each box's textobj holds title, studio, game and prize, in that order; only the
			// title has preset text.
			b.textobj = new[] { Label ("AwardTitle", b.gameObject, titles[i]), Label ("AwardStudio", b.gameObject), Label ("AwardGame", b.gameObject), Label ("AwardPrize", b.gameObject) };
		}
		// Transform.Find looks at direct children by name, so the close button is added only when
		// the panel has no child named Bar.
		if (w.transform.Find ("Bar") == null) CloseButton (w);

		popularStuffPointers trends = Go<popularStuffPointers> ("Trends", hud);
		trends.gameObject.AddComponent<Image> ();
		GameObject t = trends.gameObject;
		TextMeshProUGUI title = Label ("TrendTitle", t, "Trending"), genre = Label ("GenreCaption", t, "Genre");
		// txt is filled in two steps so that children are created in display order: title, genre
		// caption, genre, icon, theme caption, theme, theme icon.
		trends.txt = new[] { Label ("TrendGenre", t), null };
		Image icon = Image ("GenreIcon", t);
		TextMeshProUGUI theme = Label ("ThemeCaption", t, "Theme");
		trends.txt[1] = Label ("TrendTheme", t);
		// otherstuff collects the captions and icons but not the two value labels held in txt.
		trends.otherstuff = new[] { title.gameObject, genre.gameObject, icon.gameObject, theme.gameObject, Image ("ThemeIcon", t).gameObject };
	}

	/// <summary>A chart with n series under it, as Graph Maker's prefab holds them.</summary>
	static WMG_Axis_Graph Chart (string name, GameObject parent, int n, out WMG_Series[] ser)
	{
		// The series are children named Series0 to Series(n−1) under the chart object. With n = 0
		// the array is empty.
		WMG_Axis_Graph g = Go<WMG_Axis_Graph> (name, parent);
		ser = new WMG_Series[n];
		for (int i = 0; i < n; i++) ser[i] = Go<WMG_Series> ("Series" + i, g.gameObject);
		return g;
	}
}
