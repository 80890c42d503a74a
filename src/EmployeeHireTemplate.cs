/*
 * Fills a hiring candidate's card from its EmployeeData, with the same layout as the employee
 * card. The primary button is labelled "Hire", and firstPress hands Data straight to
 * hireEmployeeHandler.me.Hire with no confirmation step. Bosses cannot be hired.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EmployeeHireTemplate : MonoBehaviour {

    public Image[] badges;
    public TextMeshProUGUI buttontext;
    public TextMeshProUGUI teamtext;
    public TextMeshProUGUI otherText;
    public Button primaryButton;
    public Button[] teamSelectButtons;

    public TextMeshProUGUI empName;
    public TextMeshProUGUI secondaryHeader;
    public EmployeeData Data;

    public Slider[] statSliders;

    public Image pic;

    public GameObject badgesGameObject;
    public GameObject ConfirmCancel;

    public void Setup()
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

        buttontext.text = I2.Loc.LocalizationManager.GetTermTranslation("Hire");
        if (Data.isBoss)
        {
            primaryButton.interactable = false;
        }
        else
        {
            primaryButton.interactable = true;
        }
        
        empName.text = Data.name;
        secondaryHeader.text = "$" + Data.salary.ToString("N2")+ "K/" + I2.Loc.LocalizationManager.GetTermTranslation("Month");

        teamtext.text = I2.Loc.LocalizationManager.GetTermTranslation("Team");
        teamSelectButtons[0].interactable = true;
        teamSelectButtons[1].interactable = true;
        teamSelectButtons[2].interactable = true;
        teamSelectButtons[Data.team].interactable = false;
        // Candidates have no location yet, so the field that shows one on the employee card is
        // left blank.
        otherText.text = string.Empty;

        badgesGameObject.SetActive(true);
        ConfirmCancel.SetActive(false);
    }

    /// <summary>
    /// The chosen team is set on Data before firstPress passes that same object to Hire.
    /// </summary>
    public void ChangeTeam(int num)
    {
        Data.team = num;
        teamSelectButtons[0].interactable = true;
        teamSelectButtons[1].interactable = true;
        teamSelectButtons[2].interactable = true;
        teamSelectButtons[Data.team].interactable = false;
    }



    public void firstPress()
    {
        hireEmployeeHandler.me.Hire(Data);
    }

    public void confirm()
    {
     

    }

    public void Cancel()
    {
    }
}
