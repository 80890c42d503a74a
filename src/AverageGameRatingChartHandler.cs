/*
 * Draws the running average review score of completed games as a line graph, with one point for
 * each 336-day bucket of the game day and at most the last 26 buckets shown. OnEnable rebuilds the
 * points and "Y" labels, or hides the graph while no game is completed. Update calls OnEnable
 * again every 501 frames to keep the graph current.
 */
using UnityEngine;

public class AverageGameRatingChartHandler : MonoBehaviour
{
    public WMG_Axis_Graph grph;
    public WMG_Series[] ser;
    public _main globs;
    public Project t;
    private int updatenum;

    private void OnEnable()
    {
        globs = _main.vars();
        if(globs.completedVideoGames.Count > 0)
        {
            grph.gameObject.SetActive(true);
            grph.Init();
            int numTicks = 2;
            // The day is divided by 336 as an integer, so FloorToInt changes
            // nothing. Day 700 gives 2 buckets and 3 ticks, and ticks are capped at 26.
            if (Mathf.FloorToInt(globs.day / 336) >= numTicks)
            {
                numTicks = 1 + Mathf.Min(25, Mathf.FloorToInt(globs.day / 336));
            }
            // offset slides the window once the bucket count passes 25. Day 9000 is bucket 26, so
            // offset is 1 and the labels run Y2 to Y27.
            int offset = 0;
            grph.xAxis.AxisNumTicks = numTicks;
            if (Mathf.FloorToInt(globs.day / 336) > 25)
                offset = Mathf.FloorToInt(globs.day / 336) - 25;
            WMG_List<Vector2> new_pointValues1 = new WMG_List<Vector2>();
            for (int i = 0; i < numTicks; i++)
            {
                float temp = 0.0f;
                float gameCount = 0.0f;
                float averageScore = 0.0f;
                for (int j = 0; j < globs.completedVideoGames.Count; j++)
                {
                    // Points are cumulative: a game counts in every bucket from its start bucket
                    // onward, so each value averages all games started up to that bucket.
                    if (Mathf.FloorToInt(globs.completedVideoGames[j].startDate / 336) <= offset + i)
                    {
                        // A game's score is the plain mean of review scores 0 to 5, so those six
                        // entries must exist.
                        temp += (globs.completedVideoGames[j].reviewScores[0] + globs.completedVideoGames[j].reviewScores[1] + globs.completedVideoGames[j].reviewScores[2] + globs.completedVideoGames[j].reviewScores[3] + globs.completedVideoGames[j].reviewScores[4] + globs.completedVideoGames[j].reviewScores[5]) / 6f;
                        gameCount += 1.0f;
                    }
                }
                // Buckets before any game has started plot 0 rather than dividing by zero.
                if (gameCount == 0)
                {
                    averageScore = 0.0f;
                } else
                {
                    averageScore = temp / gameCount;
                }
                new_pointValues1.Add(new Vector2(i + 1, averageScore));
            }
            ser[0].pointValues.SetList(new_pointValues1);
            WMG_List<string> new_axisLabels = new WMG_List<string>();
            for (int i = 0; i < numTicks; i++)
            {
                new_axisLabels.Add("Y" + (offset + i + 1));
            }
            ser[0].seriesName = I2.Loc.LocalizationManager.GetTermTranslation("Average Rating");
            grph.xAxis.axisLabels = new_axisLabels;
            grph.Refresh();
        } else
        {
            grph.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        updatenum++;
        if(updatenum > 500)
        {
            OnEnable();
            updatenum = 0;
        }
    }
}
