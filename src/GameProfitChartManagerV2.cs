/*
 * Builds the same profit chart as the enable-driven chart, but only when go() is called. It shows
 * the last 25 or fewer income and expense entries, labelled W1, W2 and so on. It draws nothing for
 * a project whose releasestatus is below 2; in that case the graph object is hidden.
 */
using UnityEngine;

public class GameProfitChartManagerV2 : MonoBehaviour
{
    public WMG_Axis_Graph grph;
    public WMG_Series[] ser;
    public _main globs;
    public Project t;
    int updatenum = 0;
    public void go()
    {
        globs = _main.vars();
        // A releasestatus of 2 or more means there are sales to plot; otherwise the else branch
        // hides the graph.
        if (t.releasestatus >= 2)
        {
            grph.gameObject.SetActive(true);
            grph.Init();
            // At least 2 ticks are drawn. With 40 entries NUMPOINTS is 25 and start is 15, so
            // entries 15-39 appear, labelled W16-W40.
            int NUMPOINTS = 2;
            if (t.income.Count > NUMPOINTS)
            {
                NUMPOINTS = Mathf.Min(25, t.income.Count);
            }
            int start = 0;
            grph.xAxis.AxisNumTicks = NUMPOINTS;
            if (t.income.Count > 25)
            {
                start = t.income.Count - 25;
            }
            float revenue = 0;
            float expense = 0;
            float profit = 0;
            WMG_List<Vector2> revenuepoints = new WMG_List<Vector2>();
            WMG_List<Vector2> expensepoints = new WMG_List<Vector2>();
            WMG_List<Vector2> profitpoints = new WMG_List<Vector2>();
            // Running profit is seeded with every entry before the window, so the first plotted
            // profit continues the full total.
            float profitsofar = 0;
            if (start > 0)
            {
                for (int i = 0; i < start; i++)
                {
                    profitsofar += t.income[i] - t.expense[i];
                }
            }
            for (int i = 0; i < NUMPOINTS; i++)
            {
                revenue = 0;
                expense = 0;
                profit = 0;
                // Ticks past the last entry plot zeros; expense is read at the same index as
                // income, so it must be at least as long.
                if (t.income.Count > i + start)
                {
                    revenue = t.income[i + start];
                    expense = t.expense[i + start];
                    profit = profitsofar + (revenue - expense);
                    profitsofar += (revenue - expense);
                }

                revenuepoints.Add(new Vector2(i + 1, revenue));
                expensepoints.Add(new Vector2(i + 1, expense));
                profitpoints.Add(new Vector2(i + 1, profit));
            }



            // Series order is fixed: 0 is expense, 1 is revenue and 2 is profit.
            ser[0].pointValues.SetList(expensepoints);
            ser[1].pointValues.SetList(revenuepoints);
            ser[2].pointValues.SetList(profitpoints);


            WMG_List<string> newAxisLabelsX = new WMG_List<string>();
            for (int i = 0; i < NUMPOINTS; i++)
            {
                newAxisLabelsX.Add("W" + (start + i + 1));
            }
            ser[0].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Expenses");
            ser[1].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Revenue");
            ser[2].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Profit");
            grph.xAxis.axisLabels = newAxisLabelsX;


            // The first refresh lets the axis fit the data and make numeric labels to reformat.
            grph.yAxis.MinAutoGrow = true;
            grph.yAxis.MinAutoShrink = true;
            grph.yAxis.MaxAutoGrow = true;
            grph.yAxis.MaxAutoShrink = true;
            grph.yAxis.SetLabelsUsingMaxMin = true;
            grph.Refresh();


            WMG_List<string> ylabels = new WMG_List<string>();
            ylabels = grph.yAxis.axisLabels;
            for (int i = 0; i < ylabels.Count; i++)
            {
                float labelvalue = 0;
                float.TryParse(ylabels[i], out labelvalue);
                // Labels that parse below zero put the sign before the currency symbol, so -5
                // becomes -$5K.
                if (labelvalue < 0)
                {
                    ylabels[i] = "-$" + Mathf.Abs(labelvalue).ToString("N0") + "K";
                }
                else
                {
                    ylabels[i] = "$" + ylabels[i] + "K";
                }
            }

            // Automatic scaling and labelling are switched off before the rewritten labels are
            // assigned and refreshed.
            grph.yAxis.MinAutoGrow = false;
            grph.yAxis.MinAutoShrink = false;
            grph.yAxis.MaxAutoGrow = false;
            grph.yAxis.MaxAutoShrink = false;
            grph.yAxis.axisLabels = ylabels;
            grph.yAxis.SetLabelsUsingMaxMin = false;

            grph.Refresh();
        }
        else
        {
            grph.gameObject.SetActive(false);
        }
    }

}
