/*
 * Fills an employee card from its EmployeeData and handles the card's buttons: changing team,
 * firing in two steps and opening the training panel. With limited set it fills in only name,
 * salary, stats, picture and badges. firstPress swaps the badge area for confirm/cancel buttons,
 * and confirm removes the employee and frees its chair.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EmployeeGeneralTemplateHandler : MonoBehaviour
{
    public Image[] badges;
    public TextMeshProUGUI buttontext;
    public TextMeshProUGUI teamtext;
    public TextMeshProUGUI otherText;
    public Button primaryButton;
    public Button[] teamSelectButtons;

    public TextMeshProUGUI empName;
    public TextMeshProUGUI secondaryHeader;
    public EmployeeData Data;

    public bool limited;

    public Slider[] statSliders;

    public Image pic;

    public GameObject trainpanel;

    public GameObject badgesGameObject;
    public GameObject ConfirmCancel;
    public GameObject trainButtonArea;

    /// <summary>
    /// Sliders and badges are filled by index, so Data.stats (8 entries) and Data.badges (16) must
    /// be at least as long as statSliders and badges. A salary of 4.5 shows as "$4.50K/" plus the
    /// translated "Month"; N2 follows the current culture.
    /// </summary>
    public void Setup()
    {
        _main globs = _main.vars();
        if (!limited)
        {
            for (int x = 0; x < statSliders.Length; x++)
            {
                statSliders[x].value = Data.stats[x];
            }
            pic.sprite = Data.pic;

            for (int x = 0; x < badges.Length; x++)
            {
                if (Data.badges[x])
                {
                    badges[x].GetComponent<Image>().color = Color.white;
                }
                else
                {
                    badges[x].GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
                }
            }

            buttontext.text = I2.Loc.LocalizationManager.GetTermTranslation("Fire");
            // A boss cannot be fired: the button labelled "Fire" is disabled for one.
            if (Data.isBoss)
            {
                primaryButton.interactable = false;
            }
            else
            {
                primaryButton.interactable = true;
            }

            empName.text = Data.name;
            secondaryHeader.text = "$" + Data.salary.ToString("N2") + "K/" + I2.Loc.LocalizationManager.GetTermTranslation("Month");

            teamtext.text = I2.Loc.LocalizationManager.GetTermTranslation("Team");
            teamSelectButtons[0].interactable = true;
            teamSelectButtons[1].interactable = true;
            teamSelectButtons[2].interactable = true;
            otherText.text = globs.Locations[Data.location].name;

            // Disables the current team's button so it reads as the selected one; Data.team must
            // be 0, 1 or 2.
            teamSelectButtons[Data.team].interactable = false;

            badgesGameObject.SetActive(true);
            ConfirmCancel.SetActive(false);
            // Training is disabled while the employee is away.
            if (Data.isaway)
            {
                trainButtonArea.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
                trainButtonArea.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            empName.text = Data.name;
            secondaryHeader.text = "$" + Data.salary.ToString("N2") + "K/" + I2.Loc.LocalizationManager.GetTermTranslation("Month");
            for (int x = 0; x < statSliders.Length; x++)
            {
                statSliders[x].value = Data.stats[x];
            }
            pic.sprite = Data.pic;

            for (int x = 0; x < badges.Length; x++)
            {
                if (Data.badges[x])
                {
                    badges[x].GetComponent<Image>().color = Color.white;
                }
                else
                {
                    badges[x].GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
                }
            }
        }
    }

    /// <summary>
    /// Writes straight into the shared EmployeeData, so the change takes effect without any
    /// confirmation.
    /// </summary>
    public void ChangeTeam(int num)
    {
        Data.team = num;
        _main globs = _main.vars();
        teamSelectButtons[0].interactable = true;
        teamSelectButtons[1].interactable = true;
        teamSelectButtons[2].interactable = true;

        teamSelectButtons[Data.team].interactable = false;

    }

   

    public void firstPress() {
        badgesGameObject.SetActive(false);
        ConfirmCancel.SetActive(true);
    }

    /// <summary>
    /// Matches on both ID and UID. Clearing oneanddone before disable keeps fix from rebuilding the
    /// avatar. Setting x to 10000 ends the loop after the removal. ManageEmployeeHandler.me.reset
    /// runs once for each list entry the loop visits.
    /// </summary>
    public void confirm()
    {
        _main globs = _main.vars();
        for (int x = 0; x < globs.EmployeeData.Count; x++)
        {

            if (globs.EmployeeData[x].ID == Data.ID && globs.EmployeeData[x].UID == Data.UID)
            {
                globs.EmployeeData[x].av.oneanddone = false;
                globs.EmployeeData[x].av.disable();
                globs.Locations[globs.EmployeeData[x].location].ChairInUse[globs.EmployeeData[x].chair] = false;
                globs.EmployeeData.RemoveAt(x);
                x = 10000;

            }
            ManageEmployeeHandler.me.reset();
        }
    }

    public void Cancel() {
        badgesGameObject.SetActive(true);
        ConfirmCancel.SetActive(false);
    }

/// <summary>
/// Depends on the hierarchy: the fifth child of the card's great-grandparent holds the train panel,
/// which receives Data, and the card's grandparent is then hidden.
/// </summary>
public void train()
    {
        transform.parent.parent.parent.GetChild(4).gameObject.SetActive(true);
        transform.parent.parent.parent.GetChild(4).GetChild(0).gameObject.GetComponent<TrainPanelHandler>().emp = Data;

        transform.parent.parent.gameObject.SetActive(false);
    }

}
