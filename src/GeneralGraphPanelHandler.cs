/*
 * Fills a graph panel with placeholder data. One second after Awake, OnEnable2 names the first
 * three series and gives every series ten random points.
 */
using UnityEngine;

public class GeneralGraphPanelHandler : MonoBehaviour
{
    public WMG_Series[] series;
    public WMG_Axis_Graph graph;
    public int mypanel = 0;

   
    private void OnEnable2()
    {
        print("starteD");
        series[0].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Expenses");
        series[1].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Revenue");
        series[2].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Profit");
        // series must hold at least three entries, since indexes 0-2 are named here.
        series[2].pointWidthHeight = 6;
        for (int i=0; i<series.Length; i++)
        {
            Vector2[] blankpoints = new Vector2[10];
            series[i].pointValues.SetList(blankpoints);
            for(int j=0; j<10; j++)
            {
                // x runs from 1 to 10, and y is a whole number from 5 to 499, because the int
                // Random.Range excludes 500.
                series[i].pointValues[j] = new Vector2(j+1,Random.Range(5,500));

            }

        }
    }

    void Awake()
    {
        // Invoke finds OnEnable2 by its name string, so renaming it stops the fill.
        Invoke("OnEnable2", 1);
    }
    void Update()
    {

    }
}
