using UnityEngine;

public class GameProfitChartManagerV2 : MonoBehaviour
{
    public WMG_Axis_Graph grph;
    public WMG_Series[] ser;
    public _main globs;
    public Project t;
    int updatenum = 0;
    /// <summary>
    /// Same chart as GameProfitChartManager but 25 weeks wide with W labels; only drawn once the
    /// project is released (releasestatus 2 or higher).
    /// </summary>
    public void go()
    {
        globs = _main.vars();
        if (t.releasestatus >= 2)
        {
            grph.gameObject.SetActive(true);
            grph.Init();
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
            float xsf = 0;
            float xsg = 0;
            float xsh = 0;
            WMG_List<Vector2> a = new WMG_List<Vector2>();
            WMG_List<Vector2> a1 = new WMG_List<Vector2>();
            WMG_List<Vector2> a2 = new WMG_List<Vector2>();
            float xzz = 0;
            if (start > 0)
            {
                for (int i = 0; i < start; i++)
                {
                    xzz += t.income[i] - t.expense[i];
                }
            }
            for (int i = 0; i < NUMPOINTS; i++)
            {
                xsf = 0;
                xsg = 0;
                xsh = 0;
                if (t.income.Count > i + start)
                {
                    xsf = t.income[i + start];
                    xsg = t.expense[i + start];
                    xsh = xzz + (xsf - xsg);
                    xzz += (xsf - xsg);
                }

                a.Add(new Vector2(i + 1, xsf));
                a1.Add(new Vector2(i + 1, xsg));
                a2.Add(new Vector2(i + 1, xsh));
            }



            ser[0].pointValues.SetList(a1);
            ser[1].pointValues.SetList(a);
            ser[2].pointValues.SetList(a2);


            WMG_List<string> newAxisLabelsX = new WMG_List<string>();
            for (int i = 0; i < NUMPOINTS; i++)
            {
                newAxisLabelsX.Add("W" + (start + i + 1));
            }
            ser[0].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Expenses");
            ser[1].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Revenue");
            ser[2].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Profit");
            grph.xAxis.axisLabels = newAxisLabelsX;


            grph.yAxis.MinAutoGrow = true;
            grph.yAxis.MinAutoShrink = true;
            grph.yAxis.MaxAutoGrow = true;
            grph.yAxis.MaxAutoShrink = true;
            grph.yAxis.SetLabelsUsingMaxMin = true;
            grph.Refresh();


            WMG_List<string> fg15 = new WMG_List<string>();
            fg15 = grph.yAxis.axisLabels;
            for (int i = 0; i < fg15.Count; i++)
            {
                float xsa = 0;
                float.TryParse(fg15[i], out xsa);
                if (xsa < 0)
                {
                    fg15[i] = "-$" + Mathf.Abs(xsa).ToString("N0") + "K";
                }
                else
                {
                    fg15[i] = "$" + fg15[i] + "K";
                }
            }

            grph.yAxis.MinAutoGrow = false;
            grph.yAxis.MinAutoShrink = false;
            grph.yAxis.MaxAutoGrow = false;
            grph.yAxis.MaxAutoShrink = false;
            grph.yAxis.axisLabels = fg15;
            grph.yAxis.SetLabelsUsingMaxMin = false;

            grph.Refresh();
        }
        else
        {
            grph.gameObject.SetActive(false);
        }
    }

}
