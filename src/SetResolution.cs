/*
 * Applies a saved width and height from PlayerPrefs on enable, but only when the saved width
 * differs from the current screen width.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour {
    void OnEnable () {
        
        if(PlayerPrefs.HasKey("_WIDTH"))
        {
            Resolution customizedRes = new Resolution();
            customizedRes.width = PlayerPrefs.GetInt("_WIDTH");
            customizedRes.height = PlayerPrefs.GetInt("_HEIGHT");
            customizedRes.refreshRate = PlayerPrefs.GetInt("origReshz");
            // Only the width is compared, so a change in height alone is not applied.
            if(Screen.currentResolution.width != customizedRes.width)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    // On Android the flag is forced to 1, so the fullscreen branch below is taken.
                    PlayerPrefs.SetInt("_SFS", 1);
                }

                // GetInt returns 0 for a missing key, so HasKey keeps an unset flag on the
                // fullscreen branch.
                if (PlayerPrefs.GetInt("_SFS")==0 && PlayerPrefs.HasKey("_SFS"))
                {
                    Screen.SetResolution(customizedRes.width, customizedRes.height, false);
                }
                else
                {
                    Screen.SetResolution(customizedRes.width, customizedRes.height, true);

                }
            }
        }
	}
	
}
