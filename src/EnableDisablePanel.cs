/*
 * Activates the given panel only when WindowManager reports that no window is open.
 */
using UnityEngine;

public class EnableDisablePanel : MonoBehaviour
{
    public void EnablePanel(GameObject panel)
    {
        if(WindowManager.anyopen()==false)
        {
            panel.SetActive(true);
        }
    }
}
