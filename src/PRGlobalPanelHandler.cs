/*
 * Drives one slider panel of PR spending settings, chosen by panelnumber. Panels 0 and 1 edit
 * game-wide convention and fan-service tiers held in _main, and panels 3, 4 and 5 edit the ad
 * tiers of the project in temp. OnEnable titles the three sliders, loads them from the stored
 * tiers with noSet raised, and prints each slider's price. sliderChanged, run when a slider moves,
 * copies all three sliders back into the store and reprices every label. The labels price tiers 0
 * to 4 with one shared scheme, and panels 4 and 5 also lock the sliders of a publisher-backed
 * project.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using DG.Tweening;

public class PRGlobalPanelHandler : MonoBehaviour
{
    /// <summary>
    /// Selects the branch in OnEnable and sliderChanged: 0, 1, 3, 4 or 5. Any other value, such as
    /// 2, leaves sliders, store and labels untouched.
    /// </summary>
    public int panelnumber;
    /// <summary>
    /// Expected to hold three sliders. The loops run to slid.Length but index three-slot stores,
    /// and cost tables at i + 3, so each cost table needs slid.Length + 3 entries.
    /// </summary>
    public MySlider[] slid;

    public _main globs;

    /// <summary>
    /// Project whose adsliders panels 3 to 5 read and write; it has to be assigned before one of
    /// those panels is enabled.
    /// </summary>
    public Project temp;
    /// <summary>
    /// While true, sliderChanged only relabels and does not copy slider values into the stored
    /// tiers.
    /// </summary>
    public bool noSet;

    void OnEnable()
    {
        globs = _main.vars();
       
      // Panel 0 gates each booth by game day: slid[1] appears from day 3360, slid[0] from 6700 and
      // slid[2] from 10000. Hidden sliders are still loaded and labelled.
      if(panelnumber == 0)
        {
            slid[0].textObja.richText = true;
            if (globs.day < 10000)
            {
                slid[2].gameObject.SetActive(false);
            }
            else
            {
                slid[2].gameObject.SetActive(true);
            }

            if(globs.day < 6700)
            {
                slid[0].gameObject.SetActive(false);
            }
            else
            {
                slid[0].gameObject.SetActive(true);
            }

            if (globs.day < 3360)
            {
                slid[1].gameObject.SetActive(false);
            }
            else
            {
                slid[1].gameObject.SetActive(true);
            }

            slid[0].textObja.text = "E4 " + LocalizationManager.GetTermTranslation("Booth Budget") + " - M6 " + LocalizationManager.GetTermTranslation("Yearly");
            slid[1].textObja.text = "CEES " + LocalizationManager.GetTermTranslation("Booth Budget") + " - M1 " + LocalizationManager.GetTermTranslation("Yearly");
            slid[2].textObja.text = "PACS " + LocalizationManager.GetTermTranslation("Booth Budget") + " - M9 " + LocalizationManager.GetTermTranslation("Yearly");

            // noSet brackets programmatic slider writes so sliderChanged, which fires on value
            // changes, skips copying the sliders back while they are being restored.
            noSet = true;
            // Without the guard, this first write would copy the still-old values of slid[1] and
            // slid[2] into conventionsServices before they are loaded.
            slid[0].sliderObj.value = globs.conventionsServices[0];
            slid[1].sliderObj.value = globs.conventionsServices[1];
            slid[2].sliderObj.value = globs.conventionsServices[2];
            noSet = false;

            // Tier pricing: 0 shows $0K, 1 shows the slider's own entry conventionsCost[i], and 2,
            // 3 and 4 show 33%, 66% and 100% of conventionsCost[i + 3]. Example: with
            // conventionsCost[4] = 300, slider 1 at tier 2 shows 0.33 × 300 = "$99.00K" and at
            // tier 3 "$198.00K". A tier outside 0 to 4 leaves the previous text in place.
            for (int i = 0; i < slid.Length; i ++)
            {

                // sliderChanged shows the same tier prices, so a tier's cost reads the same
                // before and after a slider move.
                if (globs.conventionsServices[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                } else if (globs.conventionsServices[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.conventionsCost[i].ToString("N2") + "K";
                }

                if (globs.conventionsServices[i] == 4)
                {
                    slid[i].textObjb.text = "$" + globs.conventionsCost[i + 3].ToString("N2") + "K";
                }
                if (globs.conventionsServices[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.conventionsCost[i+3]).ToString("N2") + "K";
                }
                if (globs.conventionsServices[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.conventionsCost[i + 3]).ToString("N2") + "K";
                }
            }


        } else if (panelnumber == 1)
        {


            // Panel 1 follows panel 0 for fan services, without day gating, priced from
            // fanServicesCost by the same tier scheme.
            slid[0].textObja.text = LocalizationManager.GetTermTranslation("Fan Website") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            slid[1].textObja.text = LocalizationManager.GetTermTranslation("Community Management") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            slid[2].textObja.text = LocalizationManager.GetTermTranslation("Fan Events") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            noSet = true;
            slid[0].sliderObj.value = globs.fanServices[0];
            slid[1].sliderObj.value = globs.fanServices[1];
            slid[2].sliderObj.value = globs.fanServices[2];
            noSet = false;


            for (int i = 0; i < slid.Length; i++)
            {

                if(globs.fanServices[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                } else if (globs.fanServices[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.fanServicesCost[i].ToString("N2") + "K";
                }

                if (globs.fanServices[i] == 4)
                {
                    slid[i].textObjb.text = "$" + globs.fanServicesCost[i + 3].ToString("N2") + "K";
                }
                if (globs.fanServices[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.fanServicesCost[i + 3]).ToString("N2") + "K";
                }
                if (globs.fanServices[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.fanServicesCost[i + 3]).ToString("N2") + "K";
                }
            }
        } else if(panelnumber == 3)
        {
            // Panel 3 starts every slider at 0.
            noSet = true;
            slid[0].sliderObj.value = 0;
            slid[1].sliderObj.value = 0;
            slid[2].sliderObj.value = 0;
            noSet = false;

            slid[0].textObja.text =  LocalizationManager.GetTermTranslation("Internet Ads") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            slid[1].textObja.text = LocalizationManager.GetTermTranslation("Television Ads") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            slid[2].textObja.text = LocalizationManager.GetTermTranslation("Promotional Events") + " - " + LocalizationManager.GetTermTranslation("Monthly");

            noSet = true;
            // Copies the zeroed sliders into the project, so opening panel 3 discards any ad tiers
            // the project held instead of restoring them as panels 4 and 5 do.
            temp.adsliders[0] = (int)slid[0].sliderObj.value;
            temp.adsliders[1] = (int)slid[1].sliderObj.value;
            temp.adsliders[2] = (int)slid[2].sliderObj.value;
            noSet = false;

            // Same tier scheme, priced from globs.hardwareCost: tier 1 uses hardwareCost[i], and
            // tiers 2 to 4 use a share of hardwareCost[i + 3].
            for (int i = 0; i < slid.Length; i++)
            {

                if (temp.adsliders[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (temp.adsliders[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i].ToString("N2") + "K";
                }

                if (temp.adsliders[i] == 4)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i + 3].ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
            }

        }
        else if (panelnumber == 4)
        {
            // Sliders are zeroed and then set to the project's stored tiers. Both steps run under
            // noSet, so temp.adsliders is not overwritten halfway through the restore.
            noSet = true;
            slid[0].sliderObj.value = 0;
            slid[1].sliderObj.value = 0;
            slid[2].sliderObj.value = 0;
            noSet = false;

            slid[0].textObja.text = LocalizationManager.GetTermTranslation("Internet Ads") + " - " + LocalizationManager.GetTermTranslation("One Time Payment");
            slid[1].textObja.text = LocalizationManager.GetTermTranslation("Television Ads") + " - " + LocalizationManager.GetTermTranslation("One Time Payment");
            slid[2].textObja.text = LocalizationManager.GetTermTranslation("Promotional Events") + " - " + LocalizationManager.GetTermTranslation("One Time Payment");

            noSet = true;
            slid[0].sliderObj.value = temp.adsliders[0];
            slid[1].sliderObj.value = temp.adsliders[1];
            slid[2].sliderObj.value = temp.adsliders[2];
            noSet = false;

            // Fixed one-time prices for panel 4, repeated in sliderChanged. Entries 0 to 2 are the
            // tier-1 prices of the three sliders, and entries 3 to 5 are the full prices scaled
            // for tiers 2 to 4. Example: slider 2 at tier 3 shows 0.66 × 1000 = "$660.00K", and
            // slider 1 at tier 1 shows "$50.00K".
            int[] publisherAdSpecCost = new int[6] {15, 50, 100, 100, 500, 1000 };

            // A publisher-backed project pays nothing for ads: its tiers and sliders are forced
            // to 0 and the sliders locked.
            if (temp.isBackedByPublisher)
            {
                for (int i = 0; i < temp.adsliders.Length; i++)
                {
                    temp.adsliders[i] = 0;
                }
                noSet = true;
                for (int i = 0; i < slid.Length; i++)
                {
                    slid[i].sliderObj.value = 0;
                    slid[i].sliderObj.interactable = false;
                }
                noSet = false;
            } else
            {
                // Interactable persists on the slider components, so a non-backed project
                // re-enables sliders that a backed project may have locked on an earlier open.
                for (int i = 0; i < slid.Length; i++)
                {
                    slid[i].sliderObj.interactable = true;
                }
            }

            // For a backed project every tier is now 0, so all three labels read $0K.
            for (int i = 0; i < slid.Length; i++)
            {

                if (temp.adsliders[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (temp.adsliders[i] == 1)
                {
                    slid[i].textObjb.text = "$" + publisherAdSpecCost[i].ToString("N2") + "K";
                }

                if (temp.adsliders[i] == 4)
                {
                    slid[i].textObjb.text = "$" + publisherAdSpecCost[i + 3].ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * publisherAdSpecCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * publisherAdSpecCost[i + 3]).ToString("N2") + "K";
                }
            }
        }
        else if (panelnumber == 5)
        {
            // Panel 5 works like panel 4 but with monthly titles and prices from
            // globs.hardwareCost, as in panel 3. Unlike panel 3, it restores the project's stored
            // tiers instead of discarding them.
            noSet = true;
            slid[0].sliderObj.value = 0;
            slid[1].sliderObj.value = 0;
            slid[2].sliderObj.value = 0;
            noSet = false;

            slid[0].textObja.text = LocalizationManager.GetTermTranslation("Internet Ads") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            slid[1].textObja.text = LocalizationManager.GetTermTranslation("Television Ads") + " - " + LocalizationManager.GetTermTranslation("Monthly");
            slid[2].textObja.text = LocalizationManager.GetTermTranslation("Promotional Events") + " - " + LocalizationManager.GetTermTranslation("Monthly");

            noSet = true;
            slid[0].sliderObj.value = temp.adsliders[0];
            slid[1].sliderObj.value = temp.adsliders[1];
            slid[2].sliderObj.value = temp.adsliders[2];
            noSet = false;


            if (temp.isBackedByPublisher)
            {
                for (int i = 0; i < temp.adsliders.Length; i++)
                {
                    temp.adsliders[i] = 0;
                }
                noSet = true;
                for (int i = 0; i < slid.Length; i++)
                {
                    slid[i].sliderObj.value = 0;
                    slid[i].sliderObj.interactable = false;
                }
                noSet = false;
            }
            else
            {
                for (int i = 0; i < slid.Length; i++)
                {
                    slid[i].sliderObj.interactable = true;
                }
            }

            for (int i = 0; i < slid.Length; i++)
            {

                if (temp.adsliders[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (temp.adsliders[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i].ToString("N2") + "K";
                }

                if (temp.adsliders[i] == 4)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i + 3].ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
            }
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Unless noSet is raised, copies all three slider values, truncated to int, into the active
    /// panel's store, whichever slider moved. It then relabels all three from the stored tiers
    /// rather than from the sliders.
    /// </summary>
    public void sliderChanged(int num)
    {
        globs = _main.vars();
        if(panelnumber == 0)
        {
            if (!noSet)
            {
                // Panel 0's hidden booth sliders are copied too, so their stored tiers follow
                // whatever those sliders hold.
                globs.conventionsServices[0] = (int)slid[0].sliderObj.value;
                globs.conventionsServices[1] = (int)slid[1].sliderObj.value;
                globs.conventionsServices[2] = (int)slid[2].sliderObj.value;
            }

            for (int i = 0; i < slid.Length; i++)
            {

                if (globs.conventionsServices[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (globs.conventionsServices[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.conventionsCost[i].ToString("N2") + "K";
                }

                if (globs.conventionsServices[i] == 4)
                {
                    slid[i].textObjb.text = "$" + (globs.conventionsCost[i + 3]).ToString("N2") + "K";
                }
                if (globs.conventionsServices[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.conventionsCost[i + 3]).ToString("N2") + "K";
                }
                if (globs.conventionsServices[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.conventionsCost[i + 3]).ToString("N2") + "K";
                }
            }
        } else if(panelnumber == 1)
        {
            if (!noSet)
            {
                globs.fanServices[0] = (int)slid[0].sliderObj.value;
                globs.fanServices[1] = (int) slid[1].sliderObj.value;
                globs.fanServices[2] = (int)slid[2].sliderObj.value;
            }

            for (int i = 0; i < slid.Length; i++)
            {

                if (globs.fanServices[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (globs.fanServices[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.fanServicesCost[i].ToString("N2") + "K";
                }

                if (globs.fanServices[i] == 4)
                {
                    slid[i].textObjb.text = "$" + (globs.fanServicesCost[i + 3]).ToString("N2") + "K";
                }
                if (globs.fanServices[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.fanServicesCost[i + 3]).ToString("N2") + "K";
                }
                if (globs.fanServices[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.fanServicesCost[i + 3]).ToString("N2") + "K";
                }
            }
        } else if(panelnumber == 3)
        {
            if (!noSet)
            {
                temp.adsliders[0] = (int)slid[0].sliderObj.value;
                temp.adsliders[1] = (int)slid[1].sliderObj.value;
                temp.adsliders[2] = (int)slid[2].sliderObj.value;
            }

            // Panel 3 labels follow the project's ad tiers in temp.adsliders.
            for (int i = 0; i < slid.Length; i++)
            {

                if (temp.adsliders[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (temp.adsliders[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i].ToString("N2") + "K";
                }

                if (temp.adsliders[i] == 4)
                {
                    slid[i].textObjb.text = "$" + (globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
            }
        } else if(panelnumber == 4)
        {
            // Panels 4 and 5 do not check isBackedByPublisher here; a backed project's tiers stay
            // 0 only because OnEnable made its sliders non-interactable.
            if (!noSet)
            {
                temp.adsliders[0] = (int)slid[0].sliderObj.value;
                temp.adsliders[1] = (int)slid[1].sliderObj.value;
                temp.adsliders[2] = (int)slid[2].sliderObj.value;
            }

            // Has to match the table in OnEnable's panel 4 branch, or the shown prices change
            // after the first slider move.
            int[] publisherAdSpecCost = new int[6] { 15, 50, 100, 100, 500, 1000 };

            for (int i = 0; i < slid.Length; i++)
            {

                if (temp.adsliders[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (temp.adsliders[i] == 1)
                {
                    slid[i].textObjb.text = "$" + publisherAdSpecCost[i].ToString("N2") + "K";
                }

                if (temp.adsliders[i] == 4)
                {
                    slid[i].textObjb.text = "$" + publisherAdSpecCost[i + 3].ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * publisherAdSpecCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * publisherAdSpecCost[i + 3]).ToString("N2") + "K";
                }
            }
        } else if(panelnumber == 5)
        {
            if (!noSet)
            {
                temp.adsliders[0] = (int)slid[0].sliderObj.value;
                temp.adsliders[1] = (int)slid[1].sliderObj.value;
                temp.adsliders[2] = (int)slid[2].sliderObj.value;
            }

            for (int i = 0; i < slid.Length; i++)
            {

                if (temp.adsliders[i] == 0)
                {
                    slid[i].textObjb.text = "$" + "0K";
                }
                else if (temp.adsliders[i] == 1)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i].ToString("N2") + "K";
                }

                if (temp.adsliders[i] == 4)
                {
                    slid[i].textObjb.text = "$" + globs.hardwareCost[i + 3].ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 2)
                {
                    slid[i].textObjb.text = "$" + (0.33f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
                if (temp.adsliders[i] == 3)
                {
                    slid[i].textObjb.text = "$" + (0.66f * globs.hardwareCost[i + 3]).ToString("N2") + "K";
                }
            }
        }
    }
}
