using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.Advertisements;

public class MainMenuPanelManager : MonoBehaviour {
    
    public mainMenuHandler mmh;

    /// <summary>
    /// Hides the given dialog and returns the main menu to panel 0.
    /// </summary>
    public void cancelDelete(GameObject you){
        you.SetActive(false);
        mmh.gotopanel(0);
    }
}
