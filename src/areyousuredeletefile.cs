using UnityEngine;

/// <summary>
/// The delete confirm panel: yes removes save fileindexnumber and rebuilds the list, no closes it.
/// </summary>
public class areyousuredeletefile : MonoBehaviour {
	public static int fileindexnumber;

	public void yes(){
		SavedGamesManager.removefile(fileindexnumber);
		loadgamemanager.me.reload();
		no();
	}

	public void no(){
		loadgamemanager.areyousuretodeletepanel.SetActive(false);
	}
}
