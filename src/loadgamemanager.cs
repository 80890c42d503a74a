/*
 * Lists saved games in a scrollable panel. It grows a pool of template entries up to the number of
 * saved files, fills each with its file's metadata text and index, and hides any leftovers.
 * `Start` publishes the instance and the delete-confirmation panel through static fields, which
 * the entries use.
 */
using System.Collections.Generic;
using UnityEngine;

public class loadgamemanager : MonoBehaviour {
public GameObject deletepanel;
public static GameObject areyousuretodeletepanel;
public static loadgamemanager me;
public GameObject template;
public GameObject loadbarpanel;
public GameObject reloadbutton;
public GameObject reloadfilespanel;
public List<GameObject>spawned=new List<GameObject>();
	
	public void ShowReloadPanel()
	{
		reloadfilespanel.SetActive(true);
	}
	
	public void HideReloadPanel()
	{
		reloadfilespanel.SetActive(false);
	}
	
	void Start () {
		me=this;
		areyousuretodeletepanel=deletepanel;

		

	}
	
	public void reload()
	{		
		int j=0;
		int i;
		int SG_Count =  SavedGamesManager.filenames.Count;
		if(SG_Count > 0) {
			// The pool only grows; extra entries from earlier, longer lists are hidden below
			// instead of destroyed.
			while(SG_Count>spawned.Count)
			{
				GameObject newobj=Instantiate(template);
				newobj.transform.parent=transform.GetChild(0).GetChild(0);
				newobj.transform.localScale=new Vector3(1,1,1);
				spawned.Add(newobj);
			}
	
			// Walks from the last index to the first and sends each entry to the end of the
			// sibling order, so the highest index ends up at the top. With three files, the rows
			// show 2, 1, 0.
			for(i=SavedGamesManager.filenames.Count-1; i>=0; i--) {
				spawned[i].GetComponent<loadgametemplatemanager>().text.text = SavedGamesManager.filemetainfo[i];
				spawned[i].GetComponent<loadgametemplatemanager>().myindex=i;
				spawned[i].SetActive(true);
				spawned[i].transform.SetAsLastSibling();
				
				j++;
			}
		}
		
		// `j` counts the filled entries, so everything past them is hidden; with no saved files,
		// `j` stays 0 and every entry is hidden.
		for(i=j; i<spawned.Count; i++) {
			spawned[i].SetActive(false);
		}
		transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition=1;

	}
	
	
	
}
