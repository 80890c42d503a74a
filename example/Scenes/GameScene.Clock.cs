// The clock's part of scene 1: a studio window opened from the HUD, whose menu row
// (SelectChangePanelHandler) leads to a tabbed page set (PanelManager; "_" pages get no tab) with
// a back button and tab buttons on ChangePanel.
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	static partial void Clock ()
	{
		GameObject w = Window ("StudioWindow");
		Opener ("OpenStudio", w);
		GameObject menu = Go ("StudioMenu", w);
		menu.AddComponent<ScrollRect> ();
		GameObject tabs = Go ("StudioTabs", w, false);
		Button row = Button ("StudioOverview", Go ("StudioList", menu));
		SelectChangePanelHandler sel = row.gameObject.AddComponent<SelectChangePanelHandler> ();
		sel.ButtonTextObj = Label ("Text", row.gameObject, "Overview");
		sel.PanelToSwitchTo = tabs;
		sel.ReturnToCurrentScrollLocation = false;
		row.onClick.AddPersistentListener (sel, "OnClick");

		PanelManager strip = Go<PanelManager> ("StudioTabStrip", tabs);
		GameObject pages = Go ("StudioPages", tabs);
		Go ("StudioHeader", pages);
		foreach (string n in new[] { "Employees", "_Notes", "Projects", "Contracts" }) Label ("StudioPageTitle", Go<ScrollRect> (n, pages).gameObject, n);
		ChangePanel cp = tabs.AddComponent<ChangePanel> ();
		cp.ToPanel = menu;
		cp.MyPanel = tabs;
		cp.pm = strip;
		Button ("StudioBack", tabs, cp, "changePanel");
		strip.panels = new[] { pages };
		strip.TextObjs = new TMPro.TextMeshProUGUI[3];
		strip.ButtonObjs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Button b = Button ("StudioTab" + i, strip.gameObject, cp, "PMC", i);
			strip.ButtonObjs[i] = b.gameObject;
			strip.TextObjs[i] = Label ("Text", b.gameObject);
		}
	}
}
