/*
 * Runs the new-game screen: enabling it resets and reinitialises the _main globals, creates a
 * blank player and fills both name fields with localized defaults. UI callbacks record the chosen
 * character and difficulty; startgame passes them to FirstTimePrep.Init, loads scene 1
 * asynchronously and swaps this panel for the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewGameManager : MonoBehaviour
{
    public InputField studioname, playername;
    public ToggleGroup tg;
    public Button startgamebutton;

    public _main globs;

    public EmployeeData player;

    public int currentcharacter = 0;

    public Sprite[] pics;

    public GameObject loadpanel;

    public Slider loadbar;

    public Button[] diffButtons;

    public int diff = 1;

    void OnEnable()
    {
        player = new EmployeeData();
        setdiff(1);
        _main.reset();
        _main.init();
        globs = _main.vars();
        studioname.text = I2.Loc.LocalizationManager.GetTermTranslation("Studio Name");
        playername.text = I2.Loc.LocalizationManager.GetTermTranslation("Player Name");
    }

    public void toggleupdate(int num)
    {
        currentcharacter = num;
    }

    public void setdiff(int num)
    {
        diff = num;
        diffButtons[0].interactable = true;
        diffButtons[1].interactable = true;
        diffButtons[2].interactable = true;
        // Needs at least three buttons; a num outside 0 to 2 throws, and disabling the chosen
        // button marks the current choice.
        diffButtons[num].interactable = false;
    }

    public void startgame()
    {
        // currentcharacter must be a valid index into pics.
        FirstTimePrep.Init(playername.text, studioname.text, 300f, SavedGamesManager.filenames.Count, pics[currentcharacter], currentcharacter, diff);
        loadbarmanager.loader = Application.LoadLevelAsync(1);
        loadpanel.SetActive(true);
        loadbar.value = loadbarmanager.loader.progress;
        gameObject.SetActive(false);
    }
}
