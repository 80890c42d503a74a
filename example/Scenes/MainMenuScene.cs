// Scene 0, "_MainMenu": the objects, components and inspector references of the main menu, as
// the editor scene would hold them. Buttons are named after what they do.
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

/// <summary>
/// Builds the main menu hierarchy.
/// </summary>
public static class MainMenuScene
{
	public static void Build ()
	{
		GameObject canvas = Go ("Canvas");
		canvas.AddComponent<Canvas> ();
		GameObject menu = Go ("MainMenu", canvas);
		mainMenuHandler mmh = menu.AddComponent<mainMenuHandler> ();
		// The panel manager sits on the same object as mmh, which lets BuildLoadGame find it with
		// mmh.GetComponent.
		menu.AddComponent<MainMenuPanelManager> ().mmh = mmh;
		menu.AddComponent<SetResolution> ();

		GameObject main = Go ("MainPanel", menu);
		GameObject newGame = Go ("NewGamePanel", menu, false);
		GameObject load = Go ("LoadGamePanel", menu, false);
		GameObject settings = Go ("SettingsPanel", menu, false);
		// Array order gives the indices the gotopanel buttons pass: main 0, new game 1, load 2,
		// settings 3.
		mmh.panels = new[] { main, newGame, load, settings };

		Button ("NewGame", main, mmh, "gotopanel", 1);
		// Kept so BuildLoadGame can add a second listener that calls reload when the load panel
		// opens.
		Button loadButton = Button ("LoadGame", main, mmh, "gotopanel", 2);
		Button ("Settings", main, mmh, "gotopanel", 3);
		Button achievements = Button ("Achievements", main);
		achievements.onClick.AddPersistentListener (achievements.gameObject.AddComponent<ViewAchManager> (), "ViewAch");
		Button ("RebuildSaves", main, mmh, "tryRegenerateMasterFile");
		Languages (main);
		Go<sound> ("ButtonSound", canvas);

		BuildNewGame (mmh, newGame);
		BuildLoadGame (mmh, load, loadButton);
		mmh.settings = BuildSettings (mmh, settings);
		keepAlive music = Go<keepAlive> ("Music");
		music.src = music.gameObject.AddComponent<AudioSource> ();
		// Three named clips, each with a length of 150.
		music.clips = new[] { new AudioClip { name = "Track1", length = 150 }, new AudioClip { name = "Track2", length = 150 }, new AudioClip { name = "Track3", length = 150 } };
	}

	/// <summary>The language buttons of each kind the game holds; ToggleLanguage, which switches to the next
	/// language every 3 s, starts hidden and runs once its ShowLanguageDemo toggle turns it on.</summary>
	static void Languages (GameObject main)
	{
		GameObject langs = Go ("Languages", main);
		// The toggle has no group and calls SetActive on the demo object, which starts inactive,
		// so turning the toggle on shows it.
		Toggle ("ShowLanguageDemo", langs, null, Go<ToggleLanguage> ("LanguageDemo", langs, false).gameObject, "SetActive");
		// One tk2dChangeLanguage serves all the tk2d buttons, each calling its own SetLanguage_
		// method.
		tk2dChangeLanguage tk = langs.AddComponent<tk2dChangeLanguage> ();
		foreach (string language in new[] { "English", "French", "Spanish" })
		{
			// Each language gets three buttons; for "French" these are LanguageFrench, tk2dFrench
			// calling SetLanguage_French, and dfFrench.
			Button b = Button ("Language" + language, langs);
			SetLanguage set = b.gameObject.AddComponent<SetLanguage> ();
			set._Language = language;
			b.onClick.AddPersistentListener (set, "ApplyLanguage");
			Button ("tk2d" + language, langs, tk, "SetLanguage_" + language);
			Button df = Button ("df" + language, langs);
			df.gameObject.AddComponent<dfSetLanguage> ().Language = language;
			df.onClick.AddPersistentListener (df.gameObject.AddComponent<SimpleButton> (), "OnMouseUp");
		}
	}

	static void BuildNewGame (mainMenuHandler mmh, GameObject panel)
	{
		GameObject form = Go ("NewGameForm", panel);
		NewGameManager ngm = form.AddComponent<NewGameManager> ();
		ngm.studioname = Input ("StudioName", form);
		ngm.playername = Input ("PlayerName", form);
		ngm.tg = Go<ToggleGroup> ("Characters", form);
		ngm.pics = new Sprite[3];
		// The bound comes from pics, so there are three characters, and toggle i passes i to
		// toggleupdate.
		for (int i = 0; i < ngm.pics.Length; i++)
		{
			ngm.pics[i] = new Sprite { name = "character" + i };
			Toggle t = Toggle ("Character" + i, ngm.tg.gameObject, ngm.tg);
			t.onValueChanged.AddPersistentListener (ngm, "toggleupdate", i);
		}
		// Easy, Normal and Hard pass 0, 1 and 2 to setdiff.
		ngm.diffButtons = new[] { Button ("Easy", form, ngm, "setdiff", 0), Button ("Normal", form, ngm, "setdiff", 1), Button ("Hard", form, ngm, "setdiff", 2) };
		ngm.startgamebutton = Button ("StartGame", form, ngm, "startgame");
		Button ("BackFromNewGame", form, mmh, "gotopanel", 0);
		ngm.loadpanel = Go ("LoadingPanel", panel, false);
		ngm.loadbar = Slider ("LoadBar", ngm.loadpanel, 0, 1);
		ngm.loadbar.gameObject.AddComponent<loadbarmanager> ();
	}

	static void BuildLoadGame (mainMenuHandler mmh, GameObject panel, Button loadButton)
	{
		loadgamemanager lgm = panel.AddComponent<loadgamemanager> ();
		loadButton.onClick.AddPersistentListener (lgm, "reload");
		GameObject scroll = Go ("SavesList", panel);
		scroll.AddComponent<ScrollRect> ();
		Go ("Content", scroll);

		// The template hangs inactive under the panel's root, the Canvas, rather than inside the
		// saves list.
		GameObject row = Go ("SaveRow", panel.transform.root.gameObject, false);
		loadgametemplatemanager lt = row.AddComponent<loadgametemplatemanager> ();
		lt.text = Label ("SaveInfo", row);
		Button ("LoadSave", row, lt, "loadgame");
		Button ("DeleteSave", row, lt, "deletegame");
		lgm.template = row;

		lgm.deletepanel = Go ("DeletePanel", panel.transform.root.gameObject, false);
		Label ("DeleteQuestion", lgm.deletepanel, ScriptLocalization.Get ("deletefile"));
		Button ("ConfirmDelete", lgm.deletepanel, lgm.deletepanel.AddComponent<areyousuredeletefile> (), "yes");
		// cancelDelete is given the delete panel itself as its argument.
		Button ("CancelDelete", lgm.deletepanel, mmh.GetComponent<MainMenuPanelManager> (), "cancelDelete", lgm.deletepanel);
		lgm.loadbarpanel = Go ("LoadBarPanel", panel.transform.root.gameObject, false);
		Slider ("LoadGameBar", lgm.loadbarpanel, 0, 1).gameObject.AddComponent<loadbarmanager> ();
		lgm.reloadfilespanel = Go ("ReloadFilesPanel", panel, false);
		lgm.reloadbutton = Button ("ShowReload", panel, lgm, "ShowReloadPanel").gameObject;
		Button ("RebuildSavesList", lgm.reloadfilespanel, mmh, "tryRegenerateMasterFile");
		Button ("HideReload", lgm.reloadfilespanel, lgm, "HideReloadPanel");
		Button ("BackFromLoad", panel, mmh, "gotopanel", 0);
	}

	static SettingsManager BuildSettings (mainMenuHandler mmh, GameObject panel)
	{
		SettingsManager sm = panel.AddComponent<SettingsManager> ();
		// Both volume sliders run from 0 to 20 and call the same update method.
		sm.mv = Slider ("MusicVolume", panel, 0, 20, sm, "sliderupdate");
		sm.ev = Slider ("SoundVolume", panel, 0, 20, sm, "sliderupdate");
		sm.glist = new GameObject[5];
		string[] rows = { "AntiAliasing", "Anisotropic", "FullScreen", "VSync" };
		TextMeshProLabels (sm, panel, rows);
		for (int i = 0; i < 5; i++) sm.glist[i] = Go ("SettingsGroup" + i, panel);
		sm.currentResolutionText = Go<Text> ("CurrentResolution", panel);
		Button ("ShowResolutions", panel, sm, "ShowResolutionOptions");
		GameObject options = Go ("ResolutionOptions", panel, false);
		sm.resolutionsPanel = Go ("Resolutions", Go ("Viewport", options));
		// The prefab starts inactive under the root while its parts are added.
		GameObject prefab = Go ("Resolution", panel.transform.root.gameObject, false);
		prefab.AddComponent<Button> ();
		Go<Text> ("Text", prefab);
		// It is made active and then moved under an inactive Prefabs object, so it stays hidden
		// while clones made from it start active.
		prefab.SetActive (true);
		prefab.transform.SetParent (Go ("Prefabs", null, false).transform);
		sm.resButtonPrefab = prefab;
		Button ("BackFromSettings", panel, mmh, "gotopanel", 0);
		return sm;
	}

	/// <summary>
	/// Each row gets a Left button, a label and a Right button, all passing the row's index i; the
	/// labels fill aa, af, fs and vs in that order, so the row names must keep this order and
	/// number at least four.
	/// </summary>
	static void TextMeshProLabels (SettingsManager sm, GameObject panel, string[] rows)
	{
		var labels = new TMPro.TextMeshProUGUI[rows.Length];
		for (int i = 0; i < rows.Length; i++)
		{
			Button (rows[i] + "Left", panel, sm, "goleft", i);
			labels[i] = Label (rows[i], panel);
			Button (rows[i] + "Right", panel, sm, "goright", i);
		}
		sm.aa = labels[0]; sm.af = labels[1]; sm.fs = labels[2]; sm.vs = labels[3];
	}
}
