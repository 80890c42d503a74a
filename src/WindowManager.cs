/*
 * Treats every child of this object as a window. Escape closes all open windows or opens the pause
 * panel, and does nothing while the trial window shows. While any window is open, the listed
 * images are hidden and the camera is parked at a fixed spot. Once all windows close, the images
 * come back and the camera returns to the current location's view.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowManager : MonoBehaviour {
	public static GameObject me;
	public GameObject awardspanel;
	public static GameObject awards;
    public GameObject bankrup;
    public static GameObject bankruptpanel;
    public Image[] imgs;
    public _main globs;
    public GameObject trialWindow;
    /// <summary>
    /// The static helpers below read me, so they fail until this has run once.
    /// </summary>
    private void OnEnable(){	
		globs = _main.vars();
		me = this.gameObject;
		awards = awardspanel;
        bankruptpanel = bankrup;
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)){
            if (trialWindow.activeSelf)
                return;
            if (anyopen())
                closeall();
            else
                openpausemenu();
		}
        if (anyopen()){
            try{
                // Testing only the first image catches the change of state, so hiding and moving
                // the camera run once per opening, not every frame. Any exception, such as an
                // empty imgs array, is swallowed.
                if (imgs[0].enabled){
                    for (int i = 0; i < imgs.Length; i++){
                        imgs[i].enabled = false;
                    }
                    maincam.me.transform.position = new Vector3(-100,20,-211);
                    maincam.me.orthographicSize = 1f;
                }
            } catch {
            }
        } else {
            try{
                if (!imgs[0].enabled){
                    for (int i = 0; i < imgs.Length; i++){
                        imgs[i].enabled = true;
                    }
                    // The position and size come from the entry for locationnavigator.curloc. An
                    // index out of range throws and is ignored, which leaves the camera where it
                    // is.
                    maincam.me.transform.localPosition = globs.Locations[locationnavigator.curloc].camerapos;
                    maincam.me.orthographicSize = globs.Locations[locationnavigator.curloc].camerafov;
                }
            } catch {
            }
        }
	}

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
    }

    /// <summary>
    /// A window counts as open by its own activeSelf flag, even if an ancestor hides it.
    /// </summary>
    public static bool anyopen()	{
		for (int i = 0; i < me.transform.childCount; i++){	
			if (me.transform.GetChild(i).gameObject.activeSelf){
				return true;
			}
		}
		return false;
	}
	public static void closeall()	{
        // An active trial window blocks both closing and the pause menu, so it stays on screen.
        if (me.GetComponent<WindowManager>().trialWindow.activeSelf)
            return;
		for (int i = 0; i < me.transform.childCount; i++){
			me.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	public static void openpausemenu()	{
        if (me.GetComponent<WindowManager>().trialWindow.activeSelf)
            return;
		for (int i = 0; i < me.transform.childCount; i++){
			// Each child named PauseMenuPanel is activated; if none matches, nothing happens.
			if (me.transform.GetChild(i).gameObject.name == "PauseMenuPanel")
				me.transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
