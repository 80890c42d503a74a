/*
 * Runs one project's box in the sales list. Once startUpdate is called, Updatev2 runs every 2
 * seconds and sets the box up according to temp.releasestatus. Status 1 shows a release button or
 * the scheduled release date. Status 2 shows this week's net figure, the running total and up to
 * 12 scaled bars. The button handlers pass temp to the parent SaleBoxManager's panels and graph,
 * with panel numbers chosen by whether it is a regular game, an MMO or another kind of project.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class GameSaleBoxHandler : MonoBehaviour
{
    public SaleBarArrayManager bars;
    public TextMeshProUGUI gamenameobj;
    public TextMeshProUGUI weeksaleobj;
    public TextMeshProUGUI totalsaleobj;
    public GameObject hardwareoptions;
    /// <summary>
    /// One bar height per shown week; bars.bars needs at least this many entries.
    /// </summary>
    public float[] barvalues = new float[12];
    public GameObject releaseobj;
    public GameObject[] nonreleaseobjs;
    public GameObject releasedateobj;


    public Color blu = new Color(161, 243, 255);
    public Color red = new Color(255, 161, 161);
    public bool tobereleased = false;

    public int projnum;
    /// <summary>
    /// False for non-game projects, which get the hardware options button and bars net of expense.
    /// </summary>
    public bool isgame;

    public bool showweek = false;
    public _main globs;
    public Project temp = new Project();
    public Vector3 origpos = new Vector3(0, 0, 0);

    void OnEnable()
    {
        
        // The texts stay empty until the first Updatev2 run fills them.
        origpos = weeksaleobj.gameObject.transform.position;
        gamenameobj.text = "";
        weeksaleobj.text = "";
        totalsaleobj.text = "";
        
    }
    public void viewprojectsales()
    {
        // Only a project with status 2 gets a graph. It is handed to the chart before the graph is
        // shown, and the graph opens only when no other window is open.
        if (temp.releasestatus == 2)
        {
            SaleBoxManager SBM= transform.parent.gameObject.GetComponent<SaleBoxManager>();
            SBM.GPCM.t = temp;
            if (WindowManager.anyopen() == false)
            {
                SBM.gamesalegraph.SetActive(true);
            }
        }

    }
    public void releaseproject()
    {
        SaleBoxManager SBM = transform.parent.gameObject.GetComponent<SaleBoxManager>();
        // Both panels receive temp before the check below, so they point at this project even when
        // the main panel is already open and nothing else changes.
        SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().WIPGame = temp;
        SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().temp = temp;
        if (SBM.gamemainpanel.gameObject.activeSelf == false)
        {
            if (isgame == true)
            {

                // Panel numbers by project kind: a regular game uses release panel 0 and advertise
                // panel 4, an MMO uses 2 and 5, and a non-game project uses 1 and 5.
                if (temp.isMMO == false)
                {

                    
                    SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().panelnum = 0;
                    SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().panelnumber = 4;
                    SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().WIPGame = temp;
                    SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().temp = temp;
                    SBM.gamemainpanel.SetActive(true);
                    

                    
                }
                else
                {


                    SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().panelnum = 2;
                    SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().panelnumber = 5;
                    SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().WIPGame = temp;
                    SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().temp = temp;
                    SBM.gamemainpanel.SetActive(true);
                }

            }
            else
            {
                SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().panelnumber = 5;
                SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().panelnum = 1;
                SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().WIPGame = temp;
                SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().temp = temp;
                SBM.gamemainpanel.SetActive(true);
            }
        }
    }
    public void hardwareoptionsa()
    {
        // Opens the main panel for post-release options: advertise panel 5 and release panel 1, or
        // release panel 2 for an MMO.
        if (WindowManager.anyopen() == false)
        {
            SaleBoxManager SBM = transform.parent.gameObject.GetComponent<SaleBoxManager>();

            SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().panelnumber = 5;
            SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().WIPGame = temp;
            SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().temp = temp;
            SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().panelnum = 1;
            SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().WIPGame = temp;
            SBM.gameadvertisepanel.GetComponent<PRGlobalPanelHandler>().temp = temp;
            if (temp.isMMO == true)
            {
                SBM.gamereleasepanel.GetComponent<ReleaseGamePanelManager>().panelnum = 2;
            }

            SBM.gamemainpanel.SetActive(true);
        }
    }
    public void startUpdate()
    {
        // InvokeRepeating finds Updatev2 by its name string; the first run happens immediately and
        // then every 2 s.
        InvokeRepeating("Updatev2", 0, 2);

        return;


    }
    public void saleoverremoveme()
    {
        // Removes the whole box, children included.
        Destroy(this.gameObject);
    }
    void Updatev2()
    {
        // globs is fetched again on each run, since Updatev2 reads the current day from it.
        globs = _main.vars();

        gamenameobj.text = temp.name;
        // Status 1 is unreleased: the sales figures and hardware options are hidden.
        if (temp.releasestatus == 1)
        {
            for (int i = 0; i < nonreleaseobjs.Length; i++)
            {
                nonreleaseobjs[i].SetActive(false);
            }
            hardwareoptions.SetActive(false);
            if (temp.releasedatesetandwaiting == true)
            {
                // Days count in 28-day months and 336-day years. A startDate of 400 gives year
                // 400/336+1 = 2, month (400/28)%12+1 = 3 and day 400%28+1 = 9.
                int year = (Mathf.FloorToInt((temp.startDate) / 336) + 1);
                int month = (Mathf.FloorToInt((temp.startDate) / 28) % 12) + 1;
                int day = (temp.startDate % 28) + 1;
                releaseobj.SetActive(false);
                releasedateobj.SetActive(true);
                releasedateobj.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = "<size=15>M</size>" + month + " <size=15>D</size>" + day + " <size=15>Y</size>" + year;

            }
            else
            {
                releasedateobj.SetActive(false);
                releaseobj.SetActive(true);
            }
        }
        else
        {
            releasedateobj.SetActive(false);
            if (temp.releasestatus == 2)
            {
                for (int i = 0; i < nonreleaseobjs.Length; i++)
                {
                    nonreleaseobjs[i].SetActive(true);
                }
                releaseobj.SetActive(false);
                // Non-game projects and MMOs keep an options button after release.
                if (isgame == false || temp.isMMO == true)
                {
                    hardwareoptions.SetActive(true);
                }
                else
                {
                    hardwareoptions.SetActive(false);
                }
                // Week index since release; day 20 after start gives week 2. Needs income to have
                // that many entries; a week the expense list does not reach has no expense.
                int week = Mathf.Max(0, Mathf.FloorToInt((globs.day - temp.startDate) / 7));
                string weektext = "+ $";
                // With no income entries yet, none of the figures or bars below are updated.
                if (temp.income.Count != 0)
                {
                    float weekexpense = week < temp.expense.Count ? temp.expense[week] : 0;
                    // Income 3 against expense 5 gives the text "- $2.00K".
                    if (temp.income[week] - weekexpense < 0)
                    {
                        weektext = "- $";
                    }
                    weektext += Mathf.Abs((temp.income[week] - weekexpense)).ToString("N2");
                    weeksaleobj.text = weektext + "K";

                    float total = 0;
                    for (int i = 0; i < temp.income.Count; i++)
                    {
                        total += temp.income[i];
                        // Expense is subtracted only when its list is at least as long as income;
                        // otherwise the total is gross income.
                        if (temp.expense.Count >= temp.income.Count)
                        {
                            total -= temp.expense[i];
                        }
                    }
                    string totalprefix = "$";
                    if (total < 0)
                    {
                        totalprefix = "-$";
                    }
                    totalsaleobj.text = I2.Loc.LocalizationManager.GetTermTranslation("Total") + ": " + totalprefix + Mathf.Abs(total).ToString("N0") + "K";

                    // Shows as many bars as there are income entries, up to barvalues.Length.
                    int barcount = Mathf.Min(barvalues.Length, temp.income.Count);

                    for (int i = 0; i < barvalues.Length; i++)
                    {
                        barvalues[i] = 0;
                    }
                    int firstweek = 0;
                    // From week 12 on, the window slides to the latest 12 weeks: week 15 shows
                    // weeks 4-15, which needs at least 16 income entries.
                    if (week >= 12)
                    {
                        firstweek = week - 11;
                    }
                    for (int i = 0; i < barcount; i++)
                    {
                        // MMOs and non-game projects show bars net of expense; regular games show
                        // gross income.
                        if(temp.isMMO == true || !isgame)
                        {
                            barvalues[i] = temp.income[i+firstweek] - (i + firstweek < temp.expense.Count ? temp.expense[i + firstweek] : 0);
                        }
                        else
                        {
                            barvalues[i] = temp.income[i + firstweek];
                        }
                       
                    }

                    float maxvalue = 0;
                    for (int i = 0; i < barvalues.Length; i++)
                    {
                        if (barvalues[i]>maxvalue)
                        {
                            maxvalue = barvalues[i];
                        }
                    }
                    // Bars scale so the tallest positive value is 30 units high, and negatives
                    // clamp to 0: values 10, 5, -2 give 30, 15, 0. With no positive value every
                    // bar is 0.
                    if (maxvalue <= 0)
                    {
                        for (int i = 0; i < barvalues.Length; i++)
                        {
                            bars.bars[i].preferredHeight = 0;
                        }

                    }
                    else
                    {
                        for (int i = 0; i < barvalues.Length; i++)
                        {
                            bars.bars[i].preferredHeight = Mathf.Max(0, barvalues[i] / maxvalue * 30);
                        }

                    }
                }


                // On each 7th day after startDate the weekly figure drops to local y 4 over 0.4 s,
                // and redo brings it back. Invoke finds redo by its name string.
                if ((globs.day - temp.startDate) % 7 == 0)
                {

                    iTween.MoveTo(weeksaleobj.gameObject, iTween.Hash("y", 4, "islocal", true, "easetype", "easeInBounce", "time", 0.4f));
                    Invoke("redo", 0.4f);
                }
            }
            else if(temp.releasestatus == 3)
            {



            }
        }

    }
    public void redo()
    {
        // Returns the weekly figure to local y 0 over 0.1 s, ending the bounce.
        iTween.MoveTo(weeksaleobj.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", "easeInSine", "time", 0.1f));
    }
}
