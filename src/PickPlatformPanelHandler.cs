/*
 * Fills a scrolling list of platform cards for the game being created. Reset destroys the old
 * cards and rebuilds a name-to-sprite lookup from piclist. It then picks the hardware in
 * globs.completedHardware that can be chosen today and that
 * CreateAGamePanelHander.me.WIPGame.platforms does not already hold. It spawns one Template copy
 * per pick, filled with name, release month and year, tech level, units and fee. Both Reset and
 * OnEnable scroll the list back to the top.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using TMPro;
using DG.Tweening;

public class PickPlatformPanelHandler : MonoBehaviour
{
    public GameObject Template;
    public GameObject parentObj;
    public int spawnnumber;
    _main globs;
    public Sprite[] piclist;
    /// <summary>
    /// Rebuilt on each Reset and keyed by sprite name, so two sprites with the same name in piclist
    /// make Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, Sprite> dict;
    public Sprite blank;

    /// <summary>
    /// Cards from the previous Reset, destroyed at the start of the next one.
    /// </summary>
    public List<GameObject> spawned = new List<GameObject>();

    void OnEnable()
    {
        Invoke("resetpos", 0.1f);
    }

    public void resetpos()
    {
        GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
    }

 
    public void Reset()
    {
        ConsoleCSVHandler.me.Init();
        while(spawned.Count > 0)
        {
            GameObject temp = spawned[0];
            spawned.RemoveAt(0);
            Destroy(temp);
        }
        globs = _main.vars();
        dict = null;
        dict = new Dictionary<string, Sprite>();
        for(int i = 0; i < piclist.Length; i ++)
        {
            dict.Add(piclist[i].name, piclist[i]);
        }
       
        spawnnumber = 0;
        List<int> consoleList = new List<int>();
        ConsoleCSVHandler.me.Init();
        // Non-custom hardware qualifies while day lies between startDate and endDate inclusive.
        // Custom hardware with releasestatus 2 qualifies for 3360 days after its start, so a
        // custom start of 1000 stays listed through day 4360. The two checks exclude each other
        // through iscustom, so no index is added twice.
        for (int i = 0; i < globs.completedHardware.Count; i++)
        {
                if(globs.completedHardware[i].startDate <= globs.day && globs.completedHardware[i].endDate >= globs.day && !globs.completedHardware[i].iscustom)
                {
                    consoleList.Add(i);
                }

            if (globs.completedHardware[i].iscustom && globs.completedHardware[i].startDate + 3360 >= globs.day && globs.completedHardware[i].releasestatus == 2)
            {
                consoleList.Add(i);
            }

        }

        // Because each index appears at most once, one Remove fully drops a platform the game
        // already has.
        for(int i = 0; i < CreateAGamePanelHander.me.WIPGame.platforms.Length;i ++)
        {
            if (consoleList.Contains(CreateAGamePanelHander.me.WIPGame.platforms[i]))
                consoleList.Remove(CreateAGamePanelHander.me.WIPGame.platforms[i]);
        }



        int[] finalList = consoleList.ToArray();

        // Tag bodies without angle brackets, wrapped below into rich-text tags such as
        // <smallcaps><b>. Japanese, Chinese and Korean get a neutral size=100% tag instead.
        string starttag = "smallcaps><b" ;
        string endtag = "/smallcaps></b";
        if (LocalizationManager.CurrentLanguageCode == LocalizationManager.GetLanguageCode("Japanese") || LocalizationManager.CurrentLanguageCode == LocalizationManager.GetLanguageCode("Chinese") || LocalizationManager.CurrentLanguageCode == LocalizationManager.GetLanguageCode("Korean"))
        {
            starttag = "size=100%";
            endtag = "/size";
        }

        for (int i = 0; i < consoleList.Count; i ++)
        {
            GameObject temp = Instantiate(Template);
            spawned.Add(temp);
            temp.transform.parent = parentObj.transform;
            PlatformTemplateHandler pth = temp.GetComponent<PlatformTemplateHandler>();
            // Setting transform.parent keeps the world scale, so localScale is set back to 1 to
            // match the list.
            temp.transform.localScale = new Vector3(1, 1, 1);
           

            pth.Name.text = globs.completedHardware[finalList[i]].name;

            temp.GetComponent<PlatformTemplateHandler>().ConsoleNumber = finalList[i];
            int myDate = globs.completedHardware[finalList[i]].startDate;
            // Release date in 28-day months and 336-day years, shown 1-based: startDate 700 gives
            // Y3 and month 700 / 28 % 12 + 1 = 2.
            int y = Mathf.FloorToInt(myDate / (12 * 28)) + 1;
            int m = Mathf.FloorToInt(myDate / 28) % 12 + 1;
            int d = myDate % 28 + 1;
            pth.TextObjs[2].text = "<" + starttag + ">" + LocalizationManager.GetTermTranslation("Released") + ":<" + endtag + ">  " + $"<size=15>M</size>{m} <size=15>Y</size>{y}";
            pth.TextObjs[1].text = "<" + starttag + ">" + LocalizationManager.GetTermTranslation("Tech Level") + ":<" + endtag + "> " + globs.completedHardware[finalList[i]].TechLevel;
            pth.techlevel = globs.completedHardware[finalList[i]].TechLevel;
            if (!globs.completedHardware[finalList[i]].iscustom)
            {
                // A picname missing from dict throws KeyNotFoundException; it is logged and the
                // card keeps the Template's sprite.
                try
                {
                    pth.ImageObj.sprite = dict[globs.completedHardware[finalList[i]].picname];
                } catch
                {
                    print("IMAGE CATCH " + globs.completedHardware[finalList[i]].picname + " number and name " + globs.completedHardware[finalList[i]].name + " | " + finalList[i]);
                }
                int[] salesdata = globs.completedHardware[finalList[i]].salesdata;
                pth.TextObjs[0].text = "<" + starttag + ">" + LocalizationManager.GetTermTranslation("Units") + ":<" + endtag + "> " + globs.completedHardware[finalList[i]].adjustedsaledatatoday.ToString("N0") + "K";
            } else
            {
                pth.ImageObj.sprite = blank;
                // platformtype 2, 3 and 4 map to the steam, customhandheld and custommobile
                // sprites, and other types keep blank. Those three keys have to be in piclist,
                // because a miss here is not caught.
                switch (globs.completedHardware[finalList[i]].platformtype - 2)
                {
                    case 0:
                        pth.ImageObj.sprite = dict["steam"];
                        break;
                    case 1:
                        pth.ImageObj.sprite = dict["customhandheld"];
                        break;
                    case 2:
                        pth.ImageObj.sprite = dict["custommobile"];
                        break;
                }
                int[] salesdata = globs.completedHardware[finalList[i]].salesdata;
                // Units come from the salesdata slot for whole 336-day years since launch, capped
                // at index 19. Example: a start of 1000 on day 4000 gives 3000 / 336 = 8. Once the
                // cap is reached, salesdata needs 20 entries.
                pth.TextObjs[0].text = "<" + starttag + ">" + LocalizationManager.GetTermTranslation("Units") + ":<" + endtag + "> " + salesdata[Mathf.Min(19, Mathf.FloorToInt((globs.day - globs.completedHardware[finalList[i]].startDate) / 336))].ToString("N0") + "K";
            }
            pth.TextObjs[3].text = "<" + starttag + ">" + LocalizationManager.GetTermTranslation("Cost") + ":<" + endtag + "> $" + globs.completedHardware[finalList[i]].fee.ToString("N0") + "K";
        }
        GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
    }

   


}
