// Scene 1, company: the loans, investors, research and PR windows, each opened from the HUD.
// Research and PR hold their pages under a tab strip (PanelManager; page 0 is the header).
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

public static partial class GameScene
{
	/// <summary>
	/// The four builders share nothing: none of them reads an object or field that another one
	/// makes, so their order here only decides the order in which the windows are created.
	/// </summary>
	static partial void Company ()
	{
		Loans ();
		Investors ();
		Research ();
		PR ();
	}

	/// <summary>
	/// Creates the window name + "Window" and its HUD opener "Open" + name. For example, Loans
	/// gives LoansWindow, opened by OpenLoans, and Host's click verb reaches the window by that
	/// opener name.
	/// </summary>
	static GameObject CompanyWindow (string name)
	{
		GameObject w = Window (name + "Window");
		Opener ("Open" + name, w);
		return w;
	}

	/// <summary>A tab strip over pages named as given (their names are the tab terms); returns the pages, closed.</summary>
	static GameObject[] Tabs (GameObject w, string prefix, params string[] names)
	{
		// Tab buttons and pages are counted apart. The pages container gets its header child
		// first, so the page for tab i sits at child i + 1. Research's mypanel = p + 1 keeps to
		// this rule.
		PanelManager strip = Go<PanelManager> (prefix + "Tabs", w);
		GameObject pages = Go (prefix + "Pages", w);
		Go (prefix + "Header", pages);
		// The strip's panels array holds only the one container; the pages are that container's
		// children, not entries of the array.
		strip.panels = new[] { pages };
		// TextObjs, ButtonObjs and the returned array all take one slot per name and are filled in
		// the loop. With no names, the strip gets no buttons and an empty array comes back.
		strip.TextObjs = new TextMeshProUGUI[names.Length];
		strip.ButtonObjs = new GameObject[names.Length];
		GameObject[] made = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Tab i calls strip.GoToPanel with its 0-based index i. For example, the second tab
			// passes 1, while its page sits at child 2, after the header.
			Button b = Button (prefix + "Tab" + i, strip.gameObject, strip, "GoToPanel", i);
			strip.ButtonObjs[i] = b.gameObject;
			strip.TextObjs[i] = Label ("Text", b.gameObject);
			// Each page is named after its tab term and is made closed (false), as the summary
			// says. It gets a ScrollRect so its rows can scroll.
			made[i] = Go (names[i], pages, false);
			made[i].AddComponent<ScrollRect> ();
		}
		return made;
	}

	/// <summary>
	/// There are two loan boxes. Button i calls lm.accept(i) and is stored as lm.boxes[i], so the
	/// index a button passes is the index of the box it sits in.
	/// </summary>
	static void Loans ()
	{
		GameObject w = CompanyWindow ("Loans");
		loanManager lm = w.AddComponent<loanManager> ();
		lm.boxes = new LoanBoxPointers[2];
		for (int i = 0; i < 2; i++)
		{
			LoanBoxPointers b = Go<LoanBoxPointers> ("Loan" + i, w);
			b.amount = Label ("LoanAmount", b.gameObject);
			b.term = Label ("LoanTerm", b.gameObject);
			b.remaingDue = Label ("LoanDue", b.gameObject);
			b.button = Button ("LoanButton" + i, b.gameObject, lm, "accept", i);
			b.buttonText = Label ("Text", b.button.gameObject);
			lm.boxes[i] = b;
		}
	}

	static void Investors ()
	{
		GameObject w = CompanyWindow ("Investors");
		// The manager sits on InvestorList inside the InvestorScroll scroll view, so the
		// percentage label, the offers and the stakes all sit under that one scroll view.
		InvestorManager im = Go<InvestorManager> ("InvestorList", Go<ScrollRect> ("InvestorScroll", w).gameObject);
		// IPpointers starts empty; the rows made below go into leftspawned and rightspawned
		// instead.
		im.IPpointers = new InvestorPointers[0];
		im.percentagetext = Label ("PercentageAvailable", im.gameObject);
		GameObject offers = Go ("Offers", im.gameObject), stakes = Go ("Stakes", im.gameObject);
		im.leftspawned = new System.Collections.Generic.List<GameObject> ();
		im.rightspawned = new System.Collections.Generic.List<GameObject> ();
		// At most three offers; stakes are at least 1% each within the 49% cap.
		for (int i = 0; i < 3; i++) im.leftspawned.Add (InvestorRow ("Offer", "AcceptOffer", offers, true));
		// There are 49 stake rows, one for each possible 1% stake up to the 49% cap.
		// rightsidetemplate reuses the first of these rows and not a separate object, so the
		// template also stays in rightspawned.
		for (int i = 0; i < 49; i++) im.rightspawned.Add (InvestorRow ("Stake", "Buyout", stakes, false));
		im.rightsidetemplate = im.rightspawned[0];
	}

	/// <summary>
	/// Rows are made closed. onleft is true for offer rows and false for stake rows. Each row has
	/// three info labels and a button that calls ip.clicked with no argument.
	/// </summary>
	static GameObject InvestorRow (string name, string button, GameObject parent, bool left)
	{
		InvestorPointers ip = Go<InvestorPointers> (name, parent, false);
		ip.onleft = left;
		ip.textobj = Labels (name + "Info", ip.gameObject, 3);
		ip.btn = Button (button, ip.gameObject, ip, "clicked");
		ip.btntextobj = Label ("Text", ip.btn.gameObject);
		return ip.gameObject;
	}

	/// <summary>
	/// Each of the four pages gets its own manager and five closed rows. mypanel matches the page's
	/// child index behind the header; for example, Hardware at p = 3 gets mypanel 4.
	/// </summary>
	static void Research ()
	{
		GameObject w = CompanyWindow ("Research");
		GameObject[] pages = Tabs (w, "Research", "Studio", "Development", "Game Engine", "Hardware");
		for (int p = 0; p < pages.Length; p++)
		{
			ResearchPanelManager rm = Go<ResearchPanelManager> ("ResearchList", pages[p]);
			rm.mypanel = p + 1;
			for (int i = 0; i < 5; i++)
			{
				researchObjectTemplateHandler r = Go<researchObjectTemplateHandler> ("ResearchRow", rm.gameObject, false);
				// The row itself is the button: an Image plus a Button whose click calls r.buy.
				// The picture is a separate child image.
				r.gameObject.AddComponent<Image> ();
				r.gameObject.AddComponent<Button> ().onClick.AddPersistentListener (r, "buy");
				r.img = Image ("ResearchPicture", r.gameObject);
				// Each row gets four new, empty sprites in spr.
				r.spr = new[] { new Sprite (), new Sprite (), new Sprite (), new Sprite () };
				r.desc = Label ("ResearchText", r.gameObject);
				r.price = Label ("ResearchPrice", r.gameObject);
				rm.spawned.Add (r.gameObject);
			}
			// The template is the first prebuilt row, which also stays in spawned.
			rm.template = rm.spawned[0];
		}
	}

	/// <summary>
	/// Conventions and Fan Services each get a PRGlobalPanelHandler with three sliders, numbered
	/// panel 0 and 1. The Overview page gets two columns of six labels, one for this month and one
	/// for this year.
	/// </summary>
	static void PR ()
	{
		GameObject w = CompanyWindow ("PR");
		GameObject[] pages = Tabs (w, "PR", "Conventions", "Fan Services", "Overview");
		PRPanel (pages[0], 0, "E4", "CEES", "PACS");
		PRPanel (pages[1], 1, "FanWebsite", "Community", "FanEvents");
		PROverviewPanelHandler o = Go<PROverviewPanelHandler> ("PROverview", pages[2]);
		o.headerText = Label ("PRHeader", o.gameObject);
		o.monthlyColumn = Labels ("PRMonth", Go ("ThisMonth", o.gameObject), 6);
		o.yearlyColumn = Labels ("PRYear", Go ("ThisYear", o.gameObject), 6);
	}

	/// <summary>
	/// Only sliders[0] to sliders[2] are read. A call with fewer than three names throws
	/// IndexOutOfRangeException, and any extra names are ignored.
	/// </summary>
	static void PRPanel (GameObject page, int panel, params string[] sliders)
	{
		PRGlobalPanelHandler h = Go<PRGlobalPanelHandler> ("PRPanel" + panel, page);
		h.panelnumber = panel;
		h.slid = new MySlider[3];
		for (int i = 0; i < 3; i++)
		{
			// Each row is named after its slider plus "Row", so E4Row holds the slider named E4,
			// and Host's set verb addresses the slider by its bare name.
			MySlider m = h.slid[i] = Go<MySlider> (sliders[i] + "Row", h.gameObject);
			m.textObja = Label ("Service", m.gameObject);
			m.textObjb = Label ("Price", m.gameObject);
			// The slider moves in whole steps from 0 to 4. Every change calls h.sliderChanged with
			// the row index i, so the handler is told which of its three sliders moved.
			m.sliderObj = Slider (sliders[i], m.gameObject, 0, 4);
			m.sliderObj.wholeNumbers = true;
			m.sliderObj.onValueChanged.AddPersistentListener (h, "sliderChanged", i);
		}
	}
}
