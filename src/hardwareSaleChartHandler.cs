using UnityEngine;

/// <summary>
/// Charts a custom console by year on sale: units in the market (salesdata, in thousands) and the
/// revenue booked in each 336-day year (48 weeks of income).
/// </summary>
public class hardwareSaleChartHandler : MonoBehaviour
{
	public WMG_Axis_Graph grph;
	public WMG_Series[] ser;

	public void go(Project t)
	{
		_main globs = _main.vars();
		grph.Init();
		int last = globs.day;
		if (t.releasestatus == 3)
		{
			last = t.endDate;
		}
		// At least 2 points so the axis has a span; sales stop after ten years.
		int NUMPOINTS = Mathf.Clamp(Mathf.FloorToInt((last - t.startDate) / 336) + 1, 2, 10);
		grph.xAxis.AxisNumTicks = NUMPOINTS;
		float[] rev = new float[NUMPOINTS];
		for (int i = 0; i < t.income.Count; i++)
		{
			if (i / 48 < NUMPOINTS)
			{
				rev[i / 48] += t.income[i];
			}
		}
		WMG_List<Vector2> units = new WMG_List<Vector2>();
		WMG_List<Vector2> money = new WMG_List<Vector2>();
		WMG_List<string> newAxisLabelsX = new WMG_List<string>();
		for (int i = 0; i < NUMPOINTS; i++)
		{
			units.Add(new Vector2(i + 1, t.salesdata[i]));
			money.Add(new Vector2(i + 1, rev[i]));
			newAxisLabelsX.Add("" + (i + 1));
		}
		ser[0].pointValues.SetList(units);
		ser[1].pointValues.SetList(money);
		ser[0].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Units");
		ser[1].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Revenue");
		grph.xAxis.axisLabels = newAxisLabelsX;

		// Auto-scale once, add the K to the labels, then freeze the axis so they stick.
		grph.yAxis.MinAutoGrow = grph.yAxis.MinAutoShrink = grph.yAxis.MaxAutoGrow = grph.yAxis.MaxAutoShrink = true;
		grph.yAxis.SetLabelsUsingMaxMin = true;
		grph.Refresh();
		WMG_List<string> ylabels = grph.yAxis.axisLabels;
		for (int i = 0; i < ylabels.Count; i++)
		{
			ylabels[i] += "K";
		}
		grph.yAxis.MinAutoGrow = grph.yAxis.MinAutoShrink = grph.yAxis.MaxAutoGrow = grph.yAxis.MaxAutoShrink = false;
		grph.yAxis.SetLabelsUsingMaxMin = false;
		grph.yAxis.axisLabels = ylabels;
		grph.Refresh();
	}
}
