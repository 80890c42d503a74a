// Scene 1, projects: the create-a-game windows (own and publisher-backed) with their genre/theme,
// platform, engine and prequel panels, contracts, the engine and console creators, the online-game
// update window, the manage-projects windows, and the sale box template.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	/// <summary>The online-game update window; ReleaseGamePanelManager.mmoupdate hands it the game shown (t).</summary>
	static MMOUpdateHandler mmoUpdate;

	/// <summary>
	/// The prefabs root has no parent and is closed, and it holds the platform, engine, prequel and
	/// sale-box templates. MMOUpdateWindow sets mmoUpdate, which Release in the market part reads.
	/// </summary>
	static partial void Projects ()
	{
		pm.gameObject.AddComponent<ConsoleCSVHandler> ();
		GameObject prefabs = Go ("ProjectPrefabs", null, false);
		CreateGame ("CreateGame", false, prefabs);
		CreateGame ("PublisherGame", true, prefabs);
		Contracts ();
		Creator ("EngineCreator", false);
		Creator ("ConsoleCreator", true);
		MMOUpdateWindow ();
		ManageProjects ();
		SaleBox (prefabs);
	}

	/// <summary>
	/// Both create windows share this layout. The publisher version only swaps in the publisher
	/// handler and adds an offer label. The GamePicks row leads to four closed sub panels, and each
	/// picker goes back to main.
	/// </summary>
	static void CreateGame (string name, bool publisher, GameObject prefabs)
	{
		GameObject w = Window (name);
		Opener ("Open" + name, w);
		GameObject main = Go ("GameSetup", w);
		// Either handler can be held as h, because the conditional expression converts the
		// publisher handler to CreateAGamePanelHander. The cast on the next line runs only when
		// publisher is true.
		CreateAGamePanelHander h = publisher ? main.AddComponent<publisherCreateAGamePanelHandler> () : main.AddComponent<CreateAGamePanelHander> ();
		if (publisher) ((publisherCreateAGamePanelHandler)h).offerText = Label ("PublisherOffer", main);
		h.headerTextObj = Label ("GameHeader", main);
		h.NameInput = Input ("GameName", main);
		// The tech slider runs from 1 to 10 and the length slider from 1 to 12.
		h.TechSlider = Slider ("GameTech", main, 1, 10);
		h.LengthSlider = Slider ("GameLength", main, 1, 12);
		h.MMOToggle = Toggle ("OnlineGame", main);
		h.infoTexts = Labels ("GameInfo", main, 5);
		h.costObj = Label ("GameCost", main);
		h.teambuttons = TeamButtons (main, h);
		h.StartProjectButton = Button ("StartProject", main, h, "AddGameToQueue").gameObject;
		GameObject picks = Go ("GamePicks", main);

		GenreThemePanel gt = SubPanel<GenreThemePanel> ("GenresThemes", w, main);
		gt.HeaderTextObj = Label ("GenresThemesHeader", gt.gameObject);
		// Twenty closed buttons serve both the Genres and Themes pickers. Each button calls its
		// own Selected.
		gt.buttons = new GameObject[20];
		for (int i = 0; i < gt.buttons.Length; i++)
		{
			GenreThemeButton b = Go<GenreThemeButton> ("GenreTheme" + i, gt.gameObject, false);
			b.ButtonObj = Button ("Pick" + i, b.gameObject, b, "Selected");
			b.textObj = Label ("Text", b.ButtonObj.gameObject);
			gt.buttons[i] = b.gameObject;
		}
		// Both pickers call gt.setGenre before switching panel, with true for genres and false for
		// themes.
		Picker ("Genres", picks, gt, gt, "setGenre", true);
		Picker ("Themes", picks, gt, gt, "setGenre", false);

		PickPlatformPanelHandler pp = SubPanel<PickPlatformPanelHandler> ("PlatformPanel", w, main);
		pp.parentObj = Go ("PlatformList", pp.gameObject);
		pp.blank = new Sprite ();
		// These are the same three custom platform sprites as in the game reports, made anew here.
		pp.piclist = new[] { new Sprite { name = "steam" }, new Sprite { name = "customhandheld" }, new Sprite { name = "custommobile" } };
		PlatformTemplateHandler pt = Go<PlatformTemplateHandler> ("Platform", prefabs);
		pt.Name = Label ("PlatformName", pt.gameObject);
		pt.TextObjs = Labels ("PlatformInfo", pt.gameObject, 4);
		pt.ImageObj = Image ("PlatformPicture", pt.gameObject);
		Button ("PickPlatform", pt.gameObject, pt, "PlatformSelect");
		pp.Template = pt.gameObject;
		Picker ("Platforms", picks, pp, pp, "Reset");

		pickEnginePanelHandler pe = SubPanel<pickEnginePanelHandler> ("EnginePanel", w, main);
		pe.headerText = Label ("EnginesHeader", pe.gameObject);
		pe.panel = Go ("EngineList", pe.gameObject);
		pe.ispublisher = publisher;
		EngineTemplateHandler et = Go<EngineTemplateHandler> ("Engine", prefabs);
		et.Header = Label ("EngineName", et.gameObject);
		et.textObj = Labels ("EngineInfo", et.gameObject, 4);
		// Picking an engine runs EngineSelect and then a ChangePanel from the engine panel back to
		// GameSetup. Picking a prequel does the same from the sequel panel.
		Back (Button ("PickEngine", et.gameObject, et, "EngineSelect"), main, pe.gameObject);
		pe.template = et.gameObject;
		Picker ("Engines", picks, pe, pe, "Reset");

		SequelPanelHandler sp = SubPanel<SequelPanelHandler> ("SequelPanel", w, main);
		sp.headerText = Label ("SequelsHeader", sp.gameObject);
		PickSequelTemplateHandler st = Go<PickSequelTemplateHandler> ("Prequel", prefabs);
		st.Header = Label ("PrequelName", st.gameObject);
		Back (Button ("PickPrequel", st.gameObject, st, "SequelSelect"), main, sp.gameObject);
		sp.template = st.gameObject;
		// No target is given here, so the Sequels button only switches panel.
		Picker ("Sequels", picks, sp);
	}

	/// <summary>A closed panel of the window with a scroll view and a button back to the main panel.</summary>
	static T SubPanel<T> (string name, GameObject window, GameObject main) where T : Component
	{
		// The sub panel is made closed under the window. Its BackToGame button switches from the
		// sub panel to main.
		T p = Go<T> (name, window, false);
		p.gameObject.AddComponent<ScrollRect> ();
		Back (Button ("BackToGame", p.gameObject), main, p.gameObject);
		return p;
	}

	/// <summary>A button that first calls target.method (when given), then switches to the panel.</summary>
	static void Picker (string name, GameObject row, Component panel, Object target = null, string method = null, object arg = null)
	{
		// Button wires target.method first and SelectChangePanelHandler.OnClick after it.
		// Persistent listeners run in the order they were added, so the method runs before the
		// switch.
		Button b = Button (name, row, target, method, arg);
		SelectChangePanelHandler s = b.gameObject.AddComponent<SelectChangePanelHandler> ();
		s.PanelToSwitchTo = panel.gameObject;
		b.onClick.AddPersistentListener (s, "OnClick");
	}

	static void Back (Button b, GameObject to, GameObject from)
	{
		// ToPanel is where the button goes, and MyPanel is the panel being left.
		ChangePanel c = b.gameObject.AddComponent<ChangePanel> ();
		c.ToPanel = to;
		c.MyPanel = from;
		b.onClick.AddPersistentListener (c, "changePanel");
	}

	/// <summary>Team1..Team3: a TeamButtonHolder whose child 0 is the button PickTeamN calling target.UpdateTeam(N-1).</summary>
	static GameObject[] TeamButtons (GameObject parent, Object target)
	{
		// Team names are 1-based, but the argument is 0-based: Team2's button passes
		// UpdateTeam(1). Each holder also gets three Queue labels.
		GameObject[] teams = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			TeamButtonHolder t = Go<TeamButtonHolder> ("Team" + (i + 1), parent);
			t.buttonObj = Button ("PickTeam" + (i + 1), t.gameObject, target, "UpdateTeam", i);
			t.queue = Labels ("Queue", t.gameObject, 3);
			teams[i] = t.gameObject;
		}
		return teams;
	}

	static StatPointBoxesUI Points (string name, GameObject parent)
	{
		// Every point box set has four labels named Points.
		StatPointBoxesUI s = Go<StatPointBoxesUI> (name, parent);
		s.TextObjs = Labels ("Points", s.gameObject, 4);
		return s;
	}

	static void Contracts ()
	{
		GameObject w = Window ("ContractOffers");
		Opener ("OpenContracts", w);
		ContractsPanelHandler c = w.AddComponent<ContractsPanelHandler> ();
		c.header = Label ("ContractsHeader", w);
		c.TextObj = Labels ("ContractInfo", w, 3);
		c.Stats = Points ("ContractPoints", w);
		// The arrows call PosUpd with -1 and 1.
		c.leftar = Button ("PrevContract", w, c, "PosUpd", -1);
		c.rightar = Button ("NextContract", w, c, "PosUpd", 1);
		c.teambuttons = TeamButtons (w, c);
		c.startproj = Button ("AcceptContract", Go ("ContractActions", w), c, "AcceptContract");
		// Accepting runs AcceptContract and then the OnClick of a CloseWindow component added to
		// the same button.
		c.startproj.onClick.AddPersistentListener (c.startproj.gameObject.AddComponent<CloseWindow> (), "OnClick");
	}

	static void Creator (string name, bool hardware)
	{
		GameObject w = Window (name);
		Opener ("Open" + name, w);
		w.AddComponent<ScrollRect> ();
		// The engine and console creators share one handler type; ishardware tells them apart.
		HardwareCreatorPanelHandler h = w.AddComponent<HardwareCreatorPanelHandler> ();
		h.ishardware = hardware;
		h.blank = new Sprite ();
		h.headerTextObj = Label ("CreatorHeader", w);
		h.NameInput = Input ("CreatorName", w, h, "nameupdate");
		string[] levels = { "LogicLevel", "GraphicsLevel", "SoundLevel" };
		h.TechSliders = new Slider[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject row = Go (levels[i] + "Row", w);
			GameObject box = Go ("LevelBox", Go ("LevelFrame", row));
			Image ("LevelIcon", box);
			Label ("LevelName", box, levels[i]);
			Label ("LevelValue", box);
			h.TechSliders[i] = Slider (levels[i], row, 1, 10);
			// Each level slider runs from 1 to 10 and calls TechLevelUpdate with its row index: 0
			// for logic, 1 for graphics, 2 for sound.
			h.TechSliders[i].onValueChanged.AddPersistentListener (h, "TechLevelUpdate", i);
		}
		// plattype stays empty for the engine creator. For consoles it holds three buttons calling
		// updateplattype with 0 for home console, 1 for handheld and 2 for mobile device.
		h.plattype = new GameObject[0];
		if (hardware)
			h.plattype = new[] { "HomeConsole", "Handheld", "MobileDevice" }
				.Select ((n, i) => Button (n, w, h, "updateplattype", i).gameObject).ToArray ();
		h.teambuttons = TeamButtons (w, h);
		h.costObj = Label ("CreatorCost", w);
		h.StartProjectButton = Button ("StartProject", w, h, "AddGameToQueue").gameObject;
	}

	static void MMOUpdateWindow ()
	{
		GameObject w = Window ("MMOUpdate");
		CloseButton (w);
		// Storing the handler here lets Release hand it to rgp.mmoupdate.
		mmoUpdate = w.AddComponent<MMOUpdateHandler> ();
		mmoUpdate.header = Label ("UpdateHeader", w);
		mmoUpdate.TextObj = Labels ("UpdateCost", w, 1);
		mmoUpdate.Stats = Points ("UpdatePoints", w);
		mmoUpdate.teambuttons = TeamButtons (w, mmoUpdate);
		mmoUpdate.startproj = Button ("StartUpdate", w, mmoUpdate, "startproject");
	}

	static void ManageProjects ()
	{
		// AboutProject is created first so that m.AboutProjPanel can point to it.
		GameObject about = Window ("AboutProject");
		GameObject w = Window ("ManageProjects");
		Opener ("OpenProjects", w);
		ManageProjectPanelHandler m = w.AddComponent<ManageProjectPanelHandler> ();
		m.Header = Label ("ProjectsHeader", w);
		m.AboutProjPanel = about;
		m.Teams = new TeamButtonHolder[3];
		for (int t = 0; t < 3; t++)
		{
			TeamButtonHolder h = m.Teams[t] = Go<TeamButtonHolder> ("ProjectsTeam" + (t + 1), w);
			h.buttonObj = Button ("ViewTeam" + (t + 1), h.gameObject, m, "ViewTeam", t);
			h.projectButtons = new GameObject[3];
			for (int k = 0; k < 3; k++)
			{
				// Project buttons are numbered 0 to 8 across the teams: team t, slot k passes t*3
				// + k. For example, the third team's second slot is ViewProject7.
				h.projectButtons[k] = Button ("ViewProject" + (t * 3 + k), h.gameObject, m, "ViewProject", t * 3 + k).gameObject;
				Label ("ProjectName", h.projectButtons[k]);
			}
		}

		// ViewProject finds the details at child 1 of the window's child 0.
		GameObject frame = Go ("AboutFrame", about);
		// ProjectType is created before AboutDetails so that AboutDetails is child 1 of
		// AboutFrame, as the comment above requires. AboutFrame is made before the close button
		// and AboutActions, so it stays the window's child 0.
		TextMeshProUGUI type = Label ("ProjectType", frame);
		AboutProjectTemplateHandler a = m.AboutProj = Go<AboutProjectTemplateHandler> ("AboutDetails", frame);
		a.ProjectType = type;
		a.ProjectName = Label ("ProjectName", a.gameObject);
		a.Lines = new TextMeshProUGUI[5];
		for (int i = 0; i < 5; i++) a.Lines[i] = Label ("Line" + i, Go ("LineRow" + i, a.gameObject));
		a.stat1 = StatBlock ("RequiredPoints", a.gameObject);
		a.stat2 = StatBlock ("GeneratedPoints", a.gameObject);
		a.techblock = Go ("TechBlock", a.gameObject);
		a.techblockObj = Labels ("Tech", a.techblock, 4);
		CloseButton (about);
		GameObject acts = Go ("AboutActions", about);
		// Cancel runs CancelProject first, then goes back from AboutProject to the ManageProjects
		// window, as BackToProjects does.
		a.CancelButton = Button ("CancelProject", acts, a, "CancelProject");
		Back (a.CancelButton, w, about);
		Back (Button ("BackToProjects", acts), w, about);
	}

	/// <summary>A label (child 0) and four point boxes (child 1).</summary>
	static GameObject StatBlock (string name, GameObject parent)
	{
		// StatBlock builds a Title label at child 0 and the Boxes points at child 1, the layout
		// its summary promises.
		GameObject g = Go (name, parent);
		Label ("Title", g);
		Points ("Boxes", g);
		return g;
	}

	static void SaleBox (GameObject prefabs)
	{
		GameSaleBoxHandler g = Go<GameSaleBoxHandler> ("SaleBox", prefabs);
		g.gamenameobj = Label ("BoxName", g.gameObject);
		g.weeksaleobj = Label ("WeekSales", g.gameObject);
		g.totalsaleobj = Label ("TotalSales", g.gameObject);
		g.bars = Go<SaleBarArrayManager> ("SaleBars", g.gameObject);
		g.bars.bars = new LayoutElement[12];
		// There are twelve bar layout elements, SaleBar0 to SaleBar11.
		for (int i = 0; i < 12; i++) g.bars.bars[i] = Go<LayoutElement> ("SaleBar" + i, g.bars.gameObject);
		g.releaseobj = Button ("ReleaseProject", g.gameObject, g, "releaseproject").gameObject;
		g.releasedateobj = Go ("ReleaseDate", g.gameObject);
		Label ("ReleaseDay", g.releasedateobj);
		g.hardwareoptions = Button ("ProjectOptions", g.gameObject, g, "hardwareoptionsa").gameObject;
		// nonreleaseobjs groups the sales button with the bars.
		g.nonreleaseobjs = new[] { Button ("ProjectSales", g.gameObject, g, "viewprojectsales").gameObject, g.bars.gameObject };
		// The template stays under the closed prefabs root.
		sbm.template = g.gameObject;
	}
}
