/*
 * Button handlers that open the store listing through a market URL or load the main menu scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class TrialScript : MonoBehaviour {

    public void PurchaseLink()
    {
        Application.OpenURL("market://details?id=com.selvevik.GameStudioTycoon3");
    }

    public void ReturnHome()
    {
        Application.LoadLevel("_MainMenu");
    }
}
