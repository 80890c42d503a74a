/*
 * Fills the PR spending summary on enable. monthlyColumn gets the current month's spend per
 * category and its total. yearlyColumn gets each category's sum over the current year's ledger
 * plus the year total. All values are read from globs.PRServices.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;
using TMPro;

public class PROverviewPanelHandler : MonoBehaviour
{


    public TextMeshProUGUI[] monthlyColumn;
    public TextMeshProUGUI[] yearlyColumn;
    public TextMeshProUGUI headerText;

    public _main globs;
    void OnEnable()
    {
        globs = _main.vars();

        // Uses 28-day months and 336-day years: day 700 gives year 2 and month 25 % 12 = 1.
        // PRServices needs an entry at that year index.
        int year = Mathf.FloorToInt(globs.day / (12 * 28));
        int month = Mathf.FloorToInt(globs.day / 28) % 12;
        monthlyColumn[0].text = "$" + globs.PRServices[year].conventions[month].ToString("N2") + "K";
        monthlyColumn[1].text = "$" + globs.PRServices[year].brand[month].ToString("N2") + "K";
        monthlyColumn[2].text = "$" + globs.PRServices[year].fanservices[month].ToString("N2") + "K";
        monthlyColumn[3].text = "$" + globs.PRServices[year].games[month].ToString("N2") + "K";
        monthlyColumn[4].text = "$" + globs.PRServices[year].hardware[month].ToString("N2") + "K";
        monthlyColumn[5].text = "$" + globs.PRServices[year].GetMonthTotal(month).ToString("N2") + "K";

        for (int i = 0; i < 5; i++)
        {
            yearlyColumn[i].text = "$" + globs.PRServices[year].GetYearToDate(i).ToString("N2") + "K";
        }
        yearlyColumn[5].text = "$" + globs.PRServices[year].GetYearTotal().ToString("N2") + "K";
    }
}
