/*
 * Handles one saved-game row. Loading prepares the file at this row's index, starts scene 1
 * asynchronously for the load bar to track, and swaps the menu for the load-bar panel. Deleting
 * records the index and opens the confirmation panel.
 */
using UnityEngine;

public class loadgametemplatemanager : MonoBehaviour {
public TMPro.TextMeshProUGUI text;
public int myindex=-1;
	
	public void loadgame()
	{
		// If preparation throws, the row shows a localized error and the scene load never starts.
		try{
			LoadPrep.Init((myindex));
		}
		catch{
			text.text=I2.Loc.LocalizationManager.GetTermTranslation("errormissingfilerestart");
			return;
		}
		loadbarmanager.loader=Application.LoadLevelAsync(1);
		loadgamemanager.me.loadbarpanel.SetActive(true);
		loadgamemanager.me.gameObject.SetActive(false);
		
		
		
	}
	
	public void deletegame()
	{
		areyousuredeletefile.fileindexnumber=myindex;
		loadgamemanager.areyousuretodeletepanel.SetActive(true);
		
	}
}
