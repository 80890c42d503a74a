/*
 * Updates genre and theme trends on a 1.5-second repeating timer. Once a slot's end day passes, it
 * is cleared and rescheduled to start 150–849 days later and last 180–359 days. While a slot's
 * window covers today, an unset trend gets a random genre (0–11) or theme (0–19), and the slot
 * shows its localized name.
 */
using UnityEngine;
using I2.Loc;
public class popularStuffPointers : MonoBehaviour {
	public  GameObject[]	otherstuff;
	public  TMPro.TextMeshProUGUI[]		txt;
	public _main globs;

	void OnEnable()
	{
		globs=_main.vars();
		InvokeRepeating("myUpd",1.5f,1.5f);
		myUpd();
	}
	
	public void myUpd()
	{
		for(int i=0;i<2;i++)
		{
			if(globs.endTrend[i]<=globs.day)
			{
				// Example: an end day of 1000 passing on day 1000 gives a new start between 1150
				// and 1849.
				globs.trends[i]=-1;
				globs.startTrend[i]=(globs.day+UnityEngine.Random.Range(150,850));
				globs.endTrend[i]=globs.startTrend[i]+UnityEngine.Random.Range(180,360);
			}
			if(globs.startTrend[i]<=globs.day && globs.endTrend[i]>=globs.day)
			{
				if(globs.trends[i]>=0)
				{
					switch(i)
					{
						case 0:
						txt[i].text=LocalizationManager.GetTermTranslation(staticglobs.genres[globs.trends[0]]);
						break;
						case 1:
						txt[i].text=LocalizationManager.GetTermTranslation(staticglobs.themes[globs.trends[1]]);
						break;
					}
				}
			}
		}
		if(globs.trends[0]<0)
		{
			txt[0].text= string.Empty;
		}
		if(globs.trends[1]<0)
		{
			txt[1].text=string.Empty;
		}
		// Index 2 is also checked, so "None" shows only when all three trend values are -1.
		if(globs.trends[0]==-1 && globs.trends[1]==-1 && globs.trends[2]==-1)
		{
			otherstuff[0].SetActive(true);
			otherstuff[1].SetActive(true);
			otherstuff[2].SetActive(true);
			otherstuff[3].SetActive(true);
			otherstuff[4].SetActive(true);
			GetComponent<UnityEngine.UI.Image>().enabled=true;
			txt[0].text=LocalizationManager.GetTermTranslation("None");
		}
		else
		{
			otherstuff[0].SetActive(true);
			otherstuff[1].SetActive(true);
			otherstuff[2].SetActive(true);
			otherstuff[3].SetActive(true);
			otherstuff[4].SetActive(true);
			GetComponent<UnityEngine.UI.Image>().enabled=true;
		}
		// Trends picked here appear in the labels on the next tick, 1.5 seconds later, because the
		// text was set earlier in this call.
		if(globs.startTrend[0]<=globs.day && globs.endTrend[0]>=globs.day)
		{
			if(globs.trends[0]<0)
			{
				globs.trends[0]=UnityEngine.Random.Range(0,12);
			}
		}
		if(globs.startTrend[1]<=globs.day && globs.endTrend[1]>=globs.day)
		{
			if(globs.trends[1]<0)
			{
				globs.trends[1]=UnityEngine.Random.Range(0,20);
			}
		}
	}
}
