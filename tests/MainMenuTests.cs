using System.IO;
using I2.Loc;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	static bool Open (string name) => Host.Find (name).activeSelf;

	static void Save (int n, string studio, float money, int day)
	{
		ES2.Save (day, n + ".txt?tag=" + n + "day");
		ES2.Save (studio, n + ".txt?tag=" + n + "studioname");
		ES2.Save (money, n + ".txt?tag=" + n + "money");
		ES2.Save (1, n + ".txt?tag=" + n + "difficulty");
	}

	void Restart ()
	{
		Application.persistentDataPath = dataDir;
		Host.Start ();
	}

	[Fact]
	public void MenuOpensWithTheSavesListAndSettingsAndSwitchesPanels ()
	{
		SavedGamesManager.addfile ("2", "Alpha", false);
		SavedGamesManager.filenames.Clear ();
		SavedGamesManager.filemetainfo.Clear ();
		PlayerPrefs.SetInt ("customSettings", 1);
		PlayerPrefs.SetInt ("_SAA", 3);
		Restart ();
		Do ("click Settings");
		Assert.True (Open ("SettingsPanel") && !Open ("MainPanel"));
		Assert.Equal ("AntiAliasing: 8X", Show ("AntiAliasing"));
		Do ("click BackFromSettings", "click LoadGame");
		Assert.Equal ("SaveInfo: Alpha", Show ("SaveInfo"));
	}

	[Fact]
	public void DeleteAsksFirstAndRemovesOnlyTheChosenSave ()
	{
		Save (1, "Alpha", 10, 0); Save (2, "Beta", 20, 0); Save (3, "Gamma", 30, 0);
		Do ("click RebuildSaves", "click LoadGame", "click DeleteSave", "click CancelDelete");
		Assert.True (Open ("MainPanel") && !Open ("DeletePanel"));
		Assert.Equal (3, SavedGamesManager.filenames.Count);
		Do ("click LoadGame", "click DeleteSave#2");
		Assert.Equal ("DeleteQuestion: Delete this saved game?", Show ("DeleteQuestion"));
		Do ("click ConfirmDelete");
		Assert.Equal (new[] { "1", "3" }, SavedGamesManager.filenames);
		Assert.False (File.Exists (Path.Combine (dataDir, "2.txt")));
		Assert.StartsWith ("SaveInfo: Gamma", Show ("SaveInfo"));
		Assert.False (Open ("DeletePanel"));
	}

	[Fact]
	public void RebuildingTheSavesListListsGoodSavesAndSetsJunkAside ()
	{
		Save (3, "Pixel Forge", 450.5f, 120);
		File.WriteAllText (Path.Combine (dataDir, "5.txt"), "not a save");

		Do ("click RebuildSaves", "wait 0.2");

		Assert.Equal (new[] { "3" }, SavedGamesManager.filenames);
		Assert.Equal (4, SavedGamesManager.saveslotnumber);
		Assert.True (File.Exists (Path.Combine (dataDir, "5.badtxt")));
		Do ("click LoadGame");
		Assert.Equal ("SaveInfo: Pixel Forge\n5/9/1 | $450.50K", Show ("SaveInfo").Replace ("\r", ""));
	}

	[Fact]
	public void SettingsStaySetAndAppliedAfterARestart ()
	{
		Do ("click Settings", "click AntiAliasingRight", "click AnisotropicRight", "set SoundVolume 10",
			"click ShowResolutions", "click Resolution(Clone)#6", "click FullScreenLeft");
		Assert.Equal (0.5f, Object.FindObjectOfType<sound> ().GetComponent<AudioSource> ().volume);
		// A new process starts on the machine's own screen and quality values.
		Screen.SetResolution (1920, 1080, true);
		QualitySettings.antiAliasing = 0;
		QualitySettings.vSyncCount = 0;
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		Restart ();
		Assert.Equal ((960, 540, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal ((2, 1), (QualitySettings.antiAliasing, QualitySettings.vSyncCount));
		Assert.Equal (AnisotropicFiltering.Enable, QualitySettings.anisotropicFiltering);
		Assert.Equal (0.5f, Object.FindObjectOfType<sound> ().GetComponent<AudioSource> ().volume);
		Do ("click Settings");
		Assert.Equal ("SettingsPanel: 2X | On | Disabled | Enabled | 960x540", Show ("SettingsPanel"));
		Screen.SetResolution (1920, 1080, true);
	}

	[Fact]
	public void LanguageButtonsOfEachKindSwitchTheShownTexts ()
	{
		Do ("click LanguageFrench", "wait 3.5", "click NewGame");
		Assert.Equal ("NewGameForm: Nom du studio | Nom du joueur", Show ("NewGameForm"));
		Do ("click BackFromNewGame", "click tk2dSpanish", "click NewGame");
		Assert.Equal ("NewGameForm: Nombre del estudio | Nombre del jugador", Show ("NewGameForm"));
		Do ("click BackFromNewGame", "click dfFrench");
		Assert.Equal (("French", "fr"), (LocalizationManager.CurrentLanguage, LocalizationManager.CurrentLanguageCode));
		Do ("click LanguageEnglish", "click NewGame");
		Assert.Equal ("NewGameForm: Studio Name | Player Name", Show ("NewGameForm"));
		Do ("click BackFromNewGame", "set ShowLanguageDemo true", "wait 3.1");
		Assert.Equal ("French", LocalizationManager.CurrentLanguage);
		Do ("set ShowLanguageDemo false", "click LanguageEnglish");
	}
}
