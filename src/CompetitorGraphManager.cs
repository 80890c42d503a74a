/*
 * Plots seven competitor series and the player's studio (me1) on one line graph, with one point
 * per entry and at most the newest 20 entries shown. OnEnable builds eight point lists and takes
 * the competitor names from the Competitors CSV. It then refreshes twice: first with auto-scaling
 * on, so the graph makes its own y-axis labels, then with those labels rewritten as thousands of
 * dollars and auto-scaling off.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompetitorGraphManager : MonoBehaviour {
    public WMG_Axis_Graph grph;
    public WMG_Series[] ser;
    public _main globs;
    public Project t;

    private void OnEnable()
    {
        globs = _main.vars();
        grph.Init();
        // At least two ticks are shown. When there are fewer entries than that, the missing points
        // plot as 0.
        int numTicks = 2;
        if (globs.com1.Count > numTicks)
        {
            numTicks = Mathf.Min(20, globs.com1.Count);
        }
        int offset = 0;
        grph.xAxis.AxisNumTicks = numTicks;
        // offset keeps the newest 20 entries. With 25 entries it is 5, so points read indexes 5 to
        // 24 and the labels read Y6 to Y25.
        if (globs.com1.Count > 20)
            offset = globs.com1.Count - 20;
        WMG_List<Vector2> new_pointValues1 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues2 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues3 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues4 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues5 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues6 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues7 = new WMG_List<Vector2>();
        WMG_List<Vector2> new_pointValues8 = new WMG_List<Vector2>();
        for (int i = 0; i < numTicks; i++)
        {
            // Only com1's length is checked, and the other lists are read at the same index, so
            // they must be at least as long as com1.
            if (globs.com1.Count > i + offset)
            {
                new_pointValues1.Add(new Vector2(i + 1, globs.com1[i + offset]));
                new_pointValues2.Add(new Vector2(i + 1, globs.com2[i + offset]));
                new_pointValues3.Add(new Vector2(i + 1, globs.com3[i + offset]));
                new_pointValues4.Add(new Vector2(i + 1, globs.com4[i + offset]));
                new_pointValues5.Add(new Vector2(i + 1, globs.com5[i + offset]));
                new_pointValues6.Add(new Vector2(i + 1, globs.com6[i + offset]));
                new_pointValues7.Add(new Vector2(i + 1, globs.com7[i + offset]));
                new_pointValues8.Add(new Vector2(i + 1, globs.me1[i + offset]));
            } else
            {
                new_pointValues1.Add(new Vector2(i + 1, 0.0f));
                new_pointValues2.Add(new Vector2(i + 1, 0.0f));
                new_pointValues3.Add(new Vector2(i + 1, 0.0f));
                new_pointValues4.Add(new Vector2(i + 1, 0.0f));
                new_pointValues5.Add(new Vector2(i + 1, 0.0f));
                new_pointValues6.Add(new Vector2(i + 1, 0.0f));
                new_pointValues7.Add(new Vector2(i + 1, 0.0f));
                new_pointValues8.Add(new Vector2(i + 1, 0.0f));
            }
        }
        ser[0].pointValues.SetList(new_pointValues1);
        ser[1].pointValues.SetList(new_pointValues2);
        ser[2].pointValues.SetList(new_pointValues3);
        ser[3].pointValues.SetList(new_pointValues4);
        ser[4].pointValues.SetList(new_pointValues5);
        ser[5].pointValues.SetList(new_pointValues6);
        ser[6].pointValues.SetList(new_pointValues7);
        ser[7].pointValues.SetList(new_pointValues8);
        WMG_List<string> new_axisLabels = new WMG_List<string>();
        for (int i = 0; i < numTicks; i++)
        {
            new_axisLabels.Add("Y" + (offset + i + 1));
        }
        // Column 0 of rows 0 to 6 supplies the seven competitor names, so the CSV needs at least
        // seven rows.
        string[,] com = CSV.LoadCsv("Competitors", 0);
        for (int i = 0; i < 7; i++)
        {
            ser[i].seriesName = com[i, 0];
        }
        ser[7].seriesName = globs.studioname;
        grph.xAxis.axisLabels = new_axisLabels;

        grph.yAxis.MinAutoGrow = true;
        grph.yAxis.MinAutoShrink = true;
        grph.yAxis.MaxAutoGrow = true;
        grph.yAxis.MaxAutoShrink = true;
        grph.yAxis.SetLabelsUsingMaxMin = true;
        grph.Refresh();
        WMG_List<string> newTexts = new WMG_List<string>();
        newTexts = grph.yAxis.axisLabels;
        for (int i = 0; i < newTexts.Count; i++)
        {
            float tempF;
            // A label that fails to parse leaves tempF at 0 and is treated as non-negative.
            float.TryParse(newTexts[i], out tempF);
            if(tempF < 0)
            {
                // For a negative value the minus sign moves ahead of the dollar sign. Under an
                // English culture, -1500 becomes -$1,500K with no decimals.
                newTexts[i] = "-$" + (Mathf.Abs(tempF).ToString("N0")) + "K";
            } else {
                newTexts[i] = "$" + newTexts[i] + "K";
            }
        }
        // With auto-scaling and SetLabelsUsingMaxMin switched off, the second Refresh shows the
        // rewritten labels instead of generating new ones.
        grph.yAxis.MinAutoGrow = false;
        grph.yAxis.MinAutoShrink = false;
        grph.yAxis.MaxAutoGrow = false;
        grph.yAxis.MaxAutoShrink = false;
        grph.yAxis.axisLabels = newTexts;
        grph.yAxis.SetLabelsUsingMaxMin = false;
        grph.Refresh();
    }
}
