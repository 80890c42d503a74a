// Scene 1, the game: the objects, components and inspector references of the studio screen, as
// the editor scene would hold them. This file holds what every part shares: the canvas, the HUD,
// the windows under WindowManager, the camera, the clock and the managers; each GameScene.*.cs
// file adds the objects of its own jobs.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	/// <summary>The canvas, the always-visible bar of buttons, and the parent of every window.</summary>
	static GameObject canvas, hud, windows;
	static WindowManager wm;
	static ProjectManager pm;
	static SaleBoxManager sbm;
	static EmployeeWorkManager ewm;
	/// <summary>Builds the trial edition's scene, whose trial window shows from the start.</summary>
	public static bool Trial;

	public static void Build ()
	{
		canvas = Go ("Canvas");
		canvas.AddComponent<Canvas> ();
		canvas.AddComponent<CanvasScaler> ();
		Go<Camera> ("Main Camera").gameObject.AddComponent<maincam> ();

		hud = Go ("HUD", canvas);
		GameObject clock = Go ("Clock", hud);
		SpeedControls speed = clock.AddComponent<SpeedControls> ();
		Button ("Pause", clock, speed, "ChangeSpeeda", 0);
		for (int i = 1; i <= 3; i++) Button ("Speed" + i, clock, speed, "ChangeSpeeda", i);

		__MessageHandler news = Go<__MessageHandler> ("News", canvas);
		news.box = news.gameObject.AddComponent<LayoutElement> ();
		news.size = 60;
		GameObject frame = Go ("NewsFrame", news.gameObject);
		frame.AddComponent<Image> ();
		frame.AddComponent<Outline> ();
		news.TextObj = Label ("NewsText", frame);
		news.pic = Image ("NewsPicture", frame);
		news.defpic = new Sprite ();

		windows = Go ("Windows", canvas);
		wm = windows.AddComponent<WindowManager> ();
		wm.imgs = new[] { Image ("Office", hud) };
		wm.trialWindow = Go ("TrialWindow", windows, Trial);
		TrialScript trial = wm.trialWindow.AddComponent<TrialScript> ();
		Button ("PurchaseLink", wm.trialWindow, trial, "PurchaseLink");
		Button ("ReturnHome", wm.trialWindow, trial, "ReturnHome");
		wm.awardspanel = Window ("AwardsPanel");
		Label ("AwardsTitle", wm.awardspanel, "Awards");
		wm.bankrup = Window ("BankruptPanel");
		Label ("BankruptTitle", wm.bankrup, "Bankrupt");
		Go<GameOverResetter> ("Reset", wm.bankrup);
		CloseButton (wm.bankrup);
		PauseMenu ();

		GameObject managers = Go ("Managers");
		pm = managers.AddComponent<ProjectManager> ();
		pm.pics = new Sprite[4];
		managers.AddComponent<fanManager> ();
		ewm = managers.AddComponent<EmployeeWorkManager> ();
		ewm.avs = new EmployeeAvatarHandler[0];
		ewm.pics = new Sprite[4];
		GameObject boxes = Go ("SaleBoxes", hud);
		boxes.AddComponent<ScrollRect> ();
		sbm = Go<SaleBoxManager> ("SaleBoxList", boxes);

		Clock ();
		Staff ();
		Projects ();
		Market ();
		Company ();
		Helpers ();
	}

	static partial void Clock ();
	static partial void Staff ();
	static partial void Projects ();
	static partial void Market ();
	static partial void Company ();
	static partial void Helpers ();

	/// <summary>A closed window under WindowManager, which Escape closes and EnableDisablePanel opens.</summary>
	static GameObject Window (string name)
	{
		return Go (name, windows, false);
	}

	/// <summary>The window's close button "Close&lt;window&gt;", two levels below it as CloseWindow needs.</summary>
	static Button CloseButton (GameObject window)
	{
		Button b = Button ("Close" + window.name, Go ("Bar", window));
		b.onClick.AddPersistentListener (b.gameObject.AddComponent<CloseWindow> (), "OnClick");
		return b;
	}

	/// <summary>A HUD button that opens a window the way the scene does, through EnableDisablePanel, and the window's close button.</summary>
	static Button Opener (string name, GameObject window)
	{
		CloseButton (window);
		Button b = Button (name, hud);
		b.onClick.AddPersistentListener (b.gameObject.AddComponent<EnableDisablePanel> (), "EnablePanel", window);
		return b;
	}

	static void PauseMenu ()
	{
		GameObject panel = Window ("PauseMenuPanel");
		panel.AddComponent<PauseWhenOpen> ();
		Label ("PauseTitle", panel, "Paused");
		GameObject body = Go ("PauseMenuBody", panel);
		pausemenuhandler pmh = Go<pausemenuhandler> ("PauseMenu", body);
		pmh.can = canvas.GetComponent<Canvas> ();
		pmh.blackoutpanel = Go ("Blackout", canvas, false);
		pmh.uiscaler = Slider ("UIScale", pmh.gameObject, 0, 1, pmh, "updateuiscale");
		Button ("SaveGame", pmh.gameObject, pmh, "savegame");
		Button ("MainMenu", pmh.gameObject, pmh, "mainmenu");
		pmh.rateObject = Button ("Rate", pmh.gameObject, pmh, "rate").gameObject;
		Button resume = Button ("Resume", body);
		resume.onClick.AddPersistentListener (resume.gameObject.AddComponent<CloseWindow> (), "OnClick");
	}
}
