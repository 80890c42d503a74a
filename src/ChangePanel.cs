/*
 * Switches panels by showing ToPanel and hiding MyPanel, or by handing an index to
 * PanelManager.GoToPanel.
 */
using UnityEngine;

public class ChangePanel : MonoBehaviour {
    public GameObject ToPanel;
    public GameObject MyPanel;
    public PanelManager pm;

    public void changePanel()
    {
        ToPanel.SetActive(true);
        MyPanel.SetActive(false);
    }

    public void PMC(int a)
    {
        pm.GoToPanel(a);
    }
}
