/*
 * Sets up the main menu when enabled: a 60 fps target, loaded saved-game data and settings.
 * gotopanel then shows exactly one panel from panels.
 */
using I2.Loc;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class mainMenuHandler : MonoBehaviour
{
		public GameObject[] panels;

		public static mainMenuHandler me;
		public SettingsManager settings;
		// Use this for initialization

		void OnEnable()
		{
			me = this;
        Application.targetFrameRate = 60;
		SavedGamesManager.loaddata();
		settings.loadSettings();
	}

		public void gotopanel(int num)
		{
			for(int i = 0; i < panels.Length;i++)
			{
				panels[i].SetActive(false);
			}
			panels[num].SetActive(true);
		}
	public void tryRegenerateMasterFile ()
	{
		SavedGamesManager.recreateSavedGamesList();
	}
}
