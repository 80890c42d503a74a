/*
 * Runs when the panel is enabled: it takes games started in the previous in-game year with a
 * release status of at least 2 and averages their six review scores. Games averaging at least 9.35
 * become candidates for two awards, and the studio is paid each prize it wins. Any award box the
 * studio does not win shows a competitor and game title drawn at random from CSV data.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardsPanelHandler : MonoBehaviour
{

    public AwardBoxPointers[] abp;

    private float req = 9.7f;
    private float rreq = 9.35f;

    private int reward1 = 400;
    private int reward2 = 100;

    void OnEnable()
    {
        _main _mainv = _main.vars();

        System.Collections.Generic.List<Project> games = new System.Collections.Generic.List<Project>();
        System.Collections.Generic.List<float> gamescores = new System.Collections.Generic.List<float>();
        // Years are 336 days long, so day 700 gives year 2 and only games started in year 1 are
        // checked.
        int yearnow = Mathf.FloorToInt(_mainv.day / 336);

        Project g1 = new Project();
        Project g2 = new Project();

        bool b1 = false;
        bool b2 = false;
        
        for (int i =0; i < _mainv.completedVideoGames.Count; i++)
        {
            if (_mainv.completedVideoGames[i].releasestatus >= 2 && Mathf.FloorToInt(_mainv.completedVideoGames[i].startDate / 336) == yearnow-1)
            {

                float reviewscorex = 0;
                // This reads exactly six review scores, so each game must have at least six
                // entries in reviewScores.
                for (int i2 = 0; i2 < 6; i2++)
                {
                    reviewscorex += _mainv.completedVideoGames[i].reviewScores[i2];
                }
                reviewscorex /= 6;
                if (reviewscorex >= rreq)
                {
                    games.Add(_mainv.completedVideoGames[i]);
                    gamescores.Add(reviewscorex);
                }
            }
        }
        
        // The first game at 9.7 or above takes the top award. Every later game at 9.35 or above
        // overwrites g2, so the last one in the list takes the second award.
        for (int i = 0; i < gamescores.Count; i++)
        {
            if (gamescores[i] >= req && b1==false)
            {
                g1 = games[i];
                b1 = true;
            }
            else if (gamescores[i] >= rreq)
            {
                g2 = games[i];
                b2 = true;
            }
        }



        abp[0].textobj[3].text = I2.Loc.LocalizationManager.GetTermTranslation("Prize")+": $400K";
        abp[1].textobj[3].text = I2.Loc.LocalizationManager.GetTermTranslation("Prize")+": $100K";

        string[,] competitorData;
        competitorData = CSV.LoadCsv("competitors",0);
        string[,] gamelistdata;
        gamelistdata = CSV.LoadCsv("listofgames",0);
        int rand1 = Random.Range(0, gamelistdata.GetLength(0));
        int rand2 = Random.Range(0, gamelistdata.GetLength(0));
        // The two titles are rerolled until they differ, which needs listofgames to have at least
        // two rows.
        while (rand2 == rand1)
        {
            rand2 = Random.Range(0, gamelistdata.GetLength(0));
        }

        if (b1)
        {
            abp[0].textobj[1].text = _mainv.studioname;
            abp[0].textobj[2].text = g1.name;
            // The studio is paid reward1, 400, matching the $400K shown on the label.
            _mainv.revenueothertype(reward1, 1);
        }
        else
        {
            abp[0].textobj[1].text = competitorData[Random.Range(0, competitorData.GetLength(0)), 0];
            abp[0].textobj[2].text = gamelistdata[rand1, 0];
        }
        if (b2)
        {
            abp[1].textobj[1].text = _mainv.studioname;
            abp[1].textobj[2].text = g2.name;
            _mainv.revenueothertype(reward2, 1);
        }
        else
        {
            // The competitor is drawn separately for each box, so both boxes can show the same
            // name.
            abp[1].textobj[1].text = competitorData[Random.Range(0, competitorData.GetLength(0)), 0];
            abp[1].textobj[2].text = gamelistdata[rand2, 0];
        }
    }
}
