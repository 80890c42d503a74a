/*
 * Builds the list of engines available on the current day. `Reset` destroys every previously
 * spawned entry, then creates one template per completed engine whose start-to-end range includes
 * today. Each entry gets the engine's name and cost, its overall and separate tech levels, the
 * publisher flag and the engine's index. Enabling the panel scrolls it to the top after 0.1
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class pickEnginePanelHandler : MonoBehaviour {
public List<GameObject> spawned=new List<GameObject>();
public GameObject panel;
public GameObject template;
public _main globs;
/// <summary>
/// Counts the entries created by the last `Reset`.
/// </summary>
public int spawnnum;
public TextMeshProUGUI headerText;
public bool ispublisher;

	public void Reset () {
		while(spawned.Count>0){
			GameObject newthing=spawned[0];
			spawned.RemoveAt(0);
			Destroy(newthing);
		}
		globs=_main.vars();
		spawnnum=0;
		for(int i=0;i<globs.completedGameEngines.Count;i++)
		{
			if(globs.completedGameEngines[i].startDate<=globs.day && globs.completedGameEngines[i].endDate>=globs.day)
			{
				GameObject newthing=Instantiate(template);
				newthing.transform.parent=panel.transform;
				newthing.transform.localScale=new Vector3(1f,1f,1f);
				EngineTemplateHandler etemp=newthing.GetComponent<EngineTemplateHandler>();
				etemp.ispublisher=ispublisher;
				etemp.Header.text=globs.completedGameEngines[i].name+" - "+I2.Loc.LocalizationManager.GetTermTranslation("Cost")+" : $"+(globs.completedGameEngines[i].cost).ToString("N0")+"K";
				// The overall tech level is the rounded mean of the three levels; levels 3, 4 and
				// 6 give 13/3 ≈ 4.33, shown as 4.
				etemp.textObj[0].text= I2.Loc.LocalizationManager.GetTermTranslation("Tech Level")+" "+(Mathf.Round((globs.completedGameEngines[i].techlevels[0]+globs.completedGameEngines[i].techlevels[1]+globs.completedGameEngines[i].techlevels[2])/3f)).ToString();
				etemp.textObj[1].text= I2.Loc.LocalizationManager.GetTermTranslation("Logic Level")+" "+globs.completedGameEngines[i].techlevels[0].ToString();
				etemp.textObj[2].text= I2.Loc.LocalizationManager.GetTermTranslation("Graphics Level")+" "+globs.completedGameEngines[i].techlevels[1].ToString();
				etemp.textObj[3].text= I2.Loc.LocalizationManager.GetTermTranslation("Sound Level")+" "+globs.completedGameEngines[i].techlevels[2].ToString();
				// Stores the index into `completedGameEngines`, not into `spawned`, because
				// engines outside their date range are skipped.
				etemp.myenginenum=i;
				spawned.Add(newthing);
				spawnnum++;
			}
		}
		GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition=1;
	}
	
	private void OnEnable ()
	{
		Invoke("resetpos",.1f);
	}
	
	public void resetpos()
	{
		GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition=1;
	}
}
