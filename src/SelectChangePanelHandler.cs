/*
 * Switches from the panel holding this button to another panel when clicked. Start finds the
 * holding panel two levels up the hierarchy, or three when extraparent is set, so Start must run
 * before OnClick. OnClick shows the target panel and hides the holding panel.
 */
using I2.Loc;

using UnityEngine;
using UnityEngine.UI;

public class SelectChangePanelHandler : MonoBehaviour
{
    public TMPro.TextMeshProUGUI ButtonTextObj;
    public TMPro.TextMeshProUGUI DescriptionTextObj;


    public GameObject PanelToSwitchTo;
    GameObject MyParentPanel;
    public static Vector2 ReturnVector2;
    /// <summary>
    /// Requires a bit more depth
    /// </summary>
    public bool extraparent;
    /// <summary>
    /// If false then the scroll position will be reset.
    /// </summary>
    public bool ReturnToCurrentScrollLocation = true;



    void Start()
    {
        // The button's grandparent is taken as the panel to hide.
        MyParentPanel = gameObject.transform.parent.parent.gameObject;
        if (extraparent)
        {
            MyParentPanel = gameObject.transform.parent.parent.parent.gameObject;
        }
    }

    public void OnClick()
    {
        PanelToSwitchTo.SetActive(true);
        if (!ReturnToCurrentScrollLocation)
        {
            // Needs a ScrollRect on that panel; (0, 0) moves it to the bottom-left scroll
            // position.
            MyParentPanel.GetComponent<ScrollRect>().normalizedPosition = new Vector2(0, 0);
        }
        MyParentPanel.SetActive(false);
    }
}
