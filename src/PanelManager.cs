/*
 * Builds a tab bar for the pages under panels[0]. Child 0 is skipped, children whose names start
 * with "_" are hidden, and each other child gets the next tab button in order, labelled with its
 * localized name and recorded in PanelMatch. GoToPanel then shows one page and disables its
 * button. OnEnable runs this setup and opens the first tab unless othercontrol was raised
 * beforehand; donormalstuff runs the setup without opening a tab.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class PanelManager : MonoBehaviour
{
    public GameObject[] panels;
    public TextMeshProUGUI[] TextObjs;
    public GameObject[] ButtonObjs;
    public int OnPanel;
    /// <summary>
    /// One-shot flag: when set before enabling, OnEnable skips the setup and clears the flag,
    /// leaving tabs and pages as they were.
    /// </summary>
    public bool othercontrol;

    /// <summary>
    /// Maps a tab index to a child index of panels[0]. Its size caps the visible pages at five, and
    /// TextObjs and this object's children have to cover as many.
    /// </summary>
    public int[] PanelMatch = new int[5];

    void OnEnable()
    {
        if (!othercontrol)
        {
            for(int i = 0; i < transform.childCount; i ++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            
            // With two or fewer children there is at most one page after child 0, so every tab
            // button stays hidden and GoToPanel is not called.
            if(panels[0].transform.childCount <= 2)
            {

            } else
            {
                int temp2 = 0;
                int temp = 0;
                for (int i = 1; i < panels[0].transform.childCount; i++)
                {
                    if (panels[0].transform.GetChild(i).gameObject.name.StartsWith("_"))
                    {
                        panels[0].transform.GetChild(i).gameObject.SetActive(false);
                    }
                    else
                    {
                        PanelMatch[temp2] = i;
                        // Tab buttons are this object's children matched by position. Example:
                        // children header, Stats, _Hidden, Sales give PanelMatch {1, 3}, with tabs
                        // 0 and 1 shown.
                        transform.GetChild(temp2).gameObject.SetActive(true);
                        TextObjs[temp2].text = LocalizationManager.GetTermTranslation(panels[0].transform.GetChild(i).gameObject.name);
                        temp2++;
                    }
                }

                if (panels[0].transform.childCount - temp <= 1)
                {
                    for (int i = 1; i < panels[0].transform.childCount; i++)
                    {
                        transform.GetChild(i).gameObject.SetActive(false);
                    }
                }

                GoToPanel(0);
            }



        } else
        {
            othercontrol = false;
        }

        
    }

    /// <summary>
    /// Repeats OnEnable's setup without the othercontrol check and without opening a page; a call
    /// to GoToPanel is needed afterwards to show one.
    /// </summary>
    public void donormalstuff()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        if (panels[0].transform.childCount <= 2)
        {

        }
        else
        {
            int temp2 = 0;
            int temp = 0;
            for (int i = 1; i < panels[0].transform.childCount; i++)
            {
                if (panels[0].transform.GetChild(i).gameObject.name.StartsWith("_"))
                {
                    panels[0].transform.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    PanelMatch[temp2] = i;
                    transform.GetChild(temp2).gameObject.SetActive(true);
                    TextObjs[temp2].text = LocalizationManager.GetTermTranslation(panels[0].transform.GetChild(i).gameObject.name);
                    temp2++;
                }
            }

            if (panels[0].transform.childCount - temp <= 1)
            {
                for (int i = 1; i < panels[0].transform.childCount; i++)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// num is a tab index, not a child index. Every page is hidden and every visible tab
    /// re-enabled, then PanelMatch[num] is shown and its tab disabled. With the example above,
    /// GoToPanel(1) shows child 3.
    /// </summary>
    public void GoToPanel(int num)
    {
        int temp = 0;
        for (int i = 1; i < panels[0].transform.childCount; i++)
        {
          if (panels[0].transform.GetChild(i).gameObject.name.StartsWith("_")) {
            

                panels[0].transform.GetChild(i).gameObject.SetActive(false);
            } else
            {


            
            panels[0].transform.GetChild(i).gameObject.SetActive(false);
            ButtonObjs[temp].GetComponent<Button>().interactable = true;
                temp++;
            }
        }

        // For a page without a ScrollRect, GetComponent yields null and the assignment throws; the
        // catch logs this and the page still opens.
        try
        {
            panels[0].transform.GetChild(PanelMatch[num]).gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
        }
        catch
        {
            print("can't find scrollrect");
        }
        panels[0].transform.GetChild(PanelMatch[num]).gameObject.SetActive(true);
        ButtonObjs[num].GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// If the parent was inactive, activating it makes Unity run this component's OnEnable setup,
    /// provided this object is itself active and enabled.
    /// </summary>
    public void ActivateWindow()
    {
        transform.parent.gameObject.SetActive(true);
    }

}
