/*
 * Builds an investor screen from parallel offer and investor lists kept on the shared _main
 * object. Each enable drops offers that have expired or no longer fit, tops the offers up to three
 * random ones, and fills the left-side offer rows and the right-side buyout rows. Buttons on those
 * rows call back through the static me reference into buttonpressed, which edits the same lists
 * and then reruns OnEnable to rebuild the screen. Investors together may hold at most 49 percent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class InvestorManager : MonoBehaviour
{
    public InvestorPointers[] IPpointers;              //list of all pointers one object that holds all pointers and pack them
    public TextMeshProUGUI percentagetext;
    public List<GameObject> rightspawned;
    public List<GameObject> leftspawned;
    public GameObject rightsidetemplate;

    public static InvestorManager me;

    public _main globs;

    private string[] invnames = {"Susan Colon", "Brandi Ramirez", "Willie Pratt", "Sarah Ingram", "Nora Collins","Rufus Hale","Evelyn Clarke",
        "Josh Armstrong","Thomas Garcia","Carla Simon","Jared Carroll","Edgar Baker","Genevieve West","Erma Cox","Claire Kennedy","Robin Ball",
        "Lula Andrews","Ida Gibbs","Eduardo Hines","Lynne Chavez","Caroline Richards", "Lynette Romero","Glenn Howard","Neal Doyle","Danny Vasquez"};

    void OnEnable()
    {
        // Set on each enable; InvestorPointers reaches the manager through this field, so row
        // clicks need this object to have been enabled first.
        me = this;
        // Hide every pooled row first so rows left over from an earlier, longer list do not stay
        // visible.
        for(int i = 0; i < leftspawned.Count; i++)
        {
            leftspawned[i].SetActive(false);
        }

        for(int i = 0; i < rightspawned.Count; i++)
        {
            rightspawned[i].SetActive(false);
        }

        globs = _main.vars();

        float percentageowned=0;

        for(int i =0;i<globs.investorpercentage.Count; i++)
        {
            percentageowned += globs.investorpercentage[i];
        }
        
        // Shows the stake still open to investors; for example, 35 percent owned displays 14%.
        percentagetext.text = I2.Loc.LocalizationManager.GetTermTranslation("Percentage Available") + ": " + (49-percentageowned).ToString("N0")+"%";

        //randomize offers
        if(percentageowned < 49)
        {
            // Drop offers whose end day has passed or whose stake no longer fits. The four
            // parallel lists must be removed together, and i-- revisits the index that now holds
            // the next offer.
            for(int i=0;i<globs.investorofferpercent.Count;i++)
            {
                if(globs.investorofferends[i] < globs.day || globs.investorofferpercent[i] > (49-percentageowned))
                {
                    globs.investorofferends.RemoveAt(i);
                    globs.investoroffername.RemoveAt(i);
                    globs.investorofferpercent.RemoveAt(i);
                    globs.investoroffercash.RemoveAt(i);
                    i--;
                }
            }

            //add until you have 3 offers
            for(int i=0;i<3;i++)
            {
                // Each missing slot gets a random stake. With 35 percent owned, Random.Range(1,
                // 15) gives 1 to 14; with 10 percent owned, the cap of 20 gives 1 to 20.
                if(globs.investorofferpercent.Count < 3)
                {
                    int percent = Random.Range(1,Mathf.Min(20,49-(int)percentageowned)+1);
                    
                    globs.investorofferpercent.Add(percent);
                    // Cash is the stake's share of a me1 entry chosen by day/336 and clamped to
                    // the last entry; for example, an entry of 500 with 10 percent gives 50, shown
                    // as $50.00K.
                    globs.investoroffercash.Add(globs.me1[Mathf.Min(globs.me1.Count-1,Mathf.FloorToInt(globs.day/336))] * (percent/100f));

                    
                    // Integer Random.Range excludes 90, so an offer lasts 30 to 89 beyond the
                    // current day.
                    globs.investorofferends.Add(Random.Range(30,90)+globs.day);

                    int name = Random.Range(0,25);
                    bool foundname = false;
                    // Redraws until no current offer name contains the chosen name, so open offers
                    // do not share a name.
                    while(!foundname)
                    {
                        foundname = true;
                        name = Random.Range(0,25);
                        for(int j = 0;j<globs.investoroffername.Count;j++)
                        {
                            if(globs.investoroffername[j].Contains(invnames[name]))
                            {
                                foundname = false;
                            }
                        }
                    }
                    
                    globs.investoroffername.Add(invnames[name]);
                }
            }

            //remove if you goo too high (or low)
            for(int i=0;i<globs.investorofferpercent.Count;i++)
            {
                // Runs the same pruning again over the list, which now includes the new offers.
                if(globs.investorofferends[i] < globs.day || globs.investorofferpercent[i] > (49-percentageowned))
                {
                    globs.investorofferends.RemoveAt(i);
                    globs.investoroffername.RemoveAt(i);
                    globs.investorofferpercent.RemoveAt(i);
                    globs.investoroffercash.RemoveAt(i);
                    i--;
                }
            }
                                    
            //build investor offers
            for(int i=0;i<globs.investorofferpercent.Count;i++)
            {
                // Offer rows reuse leftspawned by index, so it needs at least as many entries as
                // there are offers, up to three.
                InvestorPointers ip = leftspawned[i].GetComponent<InvestorPointers>();

                leftspawned[i].SetActive(true);
                leftspawned[i].transform.SetAsLastSibling();
                ip.textobj[0].text = globs.investoroffername[i];
                ip.textobj[1].text = globs.investorofferpercent[i].ToString("N0") + "% "+ I2.Loc.LocalizationManager.GetTermTranslation("Stake in company");
                ip.textobj[2].text = I2.Loc.LocalizationManager.GetTermTranslation("Offer") + ": " + "$"+globs.investoroffercash[i].ToString("N2")+"K";
                ip.btntextobj.text = I2.Loc.LocalizationManager.GetTermTranslation("Accept Offer");
                ip.btn.interactable = true;
                // mynum lets the row's button report which offer index to accept.
                ip.mynum = i;
            }

        }
        else{
            //clear offers
            for(int i=0;i<globs.investorofferpercent.Count;i++)
            {
                // RemoveAt(i) followed by i-- keeps removing index 0 until every offer list is
                // empty.
                globs.investorofferends.RemoveAt(i);
                globs.investoroffername.RemoveAt(i);
                globs.investorofferpercent.RemoveAt(i);
                globs.investoroffercash.RemoveAt(i);
                i--;
            }
        }

        //build right side buyout options
        for(int i=0;i<globs.investorname.Count;i++)
        {
            rightspawned[i].SetActive(true);
            InvestorPointers ip = rightspawned[i].GetComponent<InvestorPointers>();
            rightspawned[i].transform.SetAsLastSibling();
            // Buyout cost uses the same me1 lookup as offers, scaled by this investor's
            // percentage. It is stored in ip.val and handed back on click.
            float val = globs.me1[Mathf.Min(globs.me1.Count-1,Mathf.FloorToInt(globs.day/336))] * (globs.investorpercentage[i]/100f);
            ip.mynum= i;
            ip.textobj[0].text = globs.investorname[i];
            ip.textobj[1].text = globs.investorpercentage[i].ToString("N0") + "% "+ I2.Loc.LocalizationManager.GetTermTranslation("Stake in company");
            ip.val = val;
            ip.textobj[2].text = I2.Loc.LocalizationManager.GetTermTranslation("Cost") + ": " + "$"+val.ToString("N2")+"K";
            ip.btntextobj.text = I2.Loc.LocalizationManager.GetTermTranslation("Buyout");

            // The buyout button can be clicked only when money covers the cost.
            if(globs.money >= val)
            {
                ip.btn.interactable = true;
            }
            else
            {
                ip.btn.interactable = false;
            }
        }
    }

    public void buttonpressed(int num, bool leftside, float val)
    {
        if(leftside)
        {
            // Accepting an offer moves its percent and name into the owned investor lists.
            globs.investorpercentage.Add(globs.investorofferpercent[num]);
            globs.investorname.Add(globs.investoroffername[num]);
            globs.investoroffername.RemoveAt(num);
            globs.investorofferpercent.RemoveAt(num);
            globs.investorofferends.RemoveAt(num);
            // Cash is read before its own RemoveAt, so num still points at the accepted offer
            // here.
            globs.revenueothertype(globs.investoroffercash[num],3);
            globs.investoroffercash.RemoveAt(num);
        }
        else{

            // A buyout charges the stored cost and removes the investor's name and percentage
            // together.
            globs.expenseothertype(val,9);
            globs.investorname.RemoveAt(num);
            globs.investorpercentage.RemoveAt(num);
        }
        //reset view
        transform.parent.gameObject.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1.0f;
        // The scroll view has just been moved back to the top; OnEnable now rebuilds both sides
        // from the changed lists and refreshes the button states.
        OnEnable();
    }

}
