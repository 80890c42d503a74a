/*
 * Builds a ten-year chart of expenses, revenue, profit and investor payouts from _main's yearly
 * slot lists, then relabels the y-axis in thousands of dollars. Update reruns the whole OnEnable
 * rebuild periodically so the chart tracks new data.
 */
using UnityEngine;

public class ProfitChartManager : MonoBehaviour {
	public WMG_Axis_Graph grph;
	public WMG_Series[] ser;
	public _main globs;
	private int updatenum;

	void OnEnable() {
		globs = _main.vars ();
		grph.Init ();
		int t_showdate = 0; // this will be how many has passed. since our gach expenses are added into "today", this will sync us up with the correct year
		// Day 4032 gives year 12, so t_showdate is 2 and slots 2 to 11 are charted as Y3 to Y12;
		// before year 10 it stays 0.
		int t_year = Mathf.FloorToInt (globs.day /336);// our starting Year.
		if (t_year >= 10) {
			t_showdate=t_year-10;
		}
		float t_expenses = 0f;
		float t_rev = 0f;
		float t_profit = 0f;
		WMG_List<Vector2> t_expenseslist = new WMG_List<Vector2>();
		WMG_List<Vector2> t_revlist = new WMG_List<Vector2>();
		WMG_List<Vector2> t_profitlist = new WMG_List<Vector2>();
		WMG_List<Vector2> t_investlist = new WMG_List<Vector2>();
		float t_invest = 0f;
		for (int i = 0; i < 10; i++) {
			t_expenses = 0f;
			t_rev = 0f;
			t_profit = 0f;
			t_invest = 0f;
			// Years past the end of exp1 plot as zero on all four series.
			if (globs.exp1.Count > i+t_showdate) { // so we dont go out of scope in slot arrays
				t_rev = globs.rev1 [i+ t_showdate] + globs.rev2 [i+ t_showdate] + globs.rev3 [i+ t_showdate] + globs.rev4 [i+ t_showdate] + globs.rev5 [i+ t_showdate] + globs.rev6 [i+ t_showdate] + globs.rev7 [i+ t_showdate] + globs.rev8 [i+ t_showdate];
				t_expenses = globs.exp1 [i+ t_showdate] + globs.exp2 [i+ t_showdate] + globs.exp3 [i+ t_showdate] + globs.exp4 [i+ t_showdate] + globs.exp5 [i+ t_showdate] + globs.exp6 [i+ t_showdate] + globs.exp7 [i+ t_showdate] + globs.exp8 [i+ t_showdate];
				// exp9 is charted as its own investor series yet still subtracted from profit.
				t_invest = globs.exp9 [i + t_showdate];
				t_profit = t_rev - t_expenses - t_invest;
			}
			t_expenseslist.Add(new Vector2(i+1, t_expenses));
			t_revlist.Add(new Vector2(i+1, t_rev));
			t_profitlist.Add(new Vector2(i+1, t_profit));
			t_investlist.Add(new Vector2(i+1, t_invest));
		}

		ser [0].pointValues.SetList (t_expenseslist);
		ser [1].pointValues.SetList (t_revlist);
		ser [2].pointValues.SetList (t_profitlist);
		ser [3].pointValues.SetList (t_investlist);
		WMG_List<string> t_datestring = new WMG_List<string> ();
		for (int i = 0; i < 10; i++) {
			t_datestring.Add ("Y" + (t_showdate+i+1));
		}

		ser [0].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Expenses");
		ser [1].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Revenue");
		ser [2].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Profit");
		ser [3].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Investors");

		grph.xAxis.axisLabels = t_datestring;
		grph.yAxis.MinAutoGrow = true;
		grph.yAxis.MinAutoShrink = true;
		grph.yAxis.MaxAutoGrow = true;
		grph.yAxis.MaxAutoShrink = true;
		grph.yAxis.SetLabelsUsingMaxMin = true;
		// This first refresh lets the axis pick its own min and max and generate numeric labels,
		// which the loop below reads back.
		grph.Refresh ();
		WMG_List<string> templabels = new WMG_List<string> ();
		templabels = grph.yAxis.axisLabels;
		for (int i = 0; i < templabels.Count; i++) {
			float templabelnum;
			float.TryParse(templabels[i],out templabelnum);
			// Unparseable labels read as 0 and keep their text; negatives are rebuilt, e.g. -1500
			// becomes -$1,500K.
			if (templabelnum < 0){
				templabels [i] = "-$" + Mathf.Abs (templabelnum).ToString ("N0") + "K";
			} else {
				templabels [i] = "$" + templabels [i] + "K";
			}
		}
		// Auto range and max/min labelling are turned off so the second refresh keeps the
		// rewritten labels instead of regenerating them.
		grph.yAxis.MinAutoGrow = false;
		grph.yAxis.MinAutoShrink = false;
		grph.yAxis.MaxAutoGrow = false;
		grph.yAxis.MaxAutoShrink = false;
		grph.yAxis.axisLabels = templabels;
		grph.yAxis.SetLabelsUsingMaxMin = false;
		grph.Refresh ();
	}
	
	void Update () {
		updatenum++;
		// The counter reaches 501 before this fires, so the chart rebuilds about every 501 frames.
		if (updatenum > 500) {
			OnEnable ();
			updatenum = 0;
		}
	}
}
