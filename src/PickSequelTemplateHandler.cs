using UnityEngine;
using TMPro;

/// <summary>
/// One finished game offered as the prequel of the game being created.
/// </summary>
public class PickSequelTemplateHandler : MonoBehaviour
{
    public Project proj;
    public TextMeshProUGUI Header;

    public void reset()
    {
        Header.text = proj.name;
    }

    /// <summary>
    /// Marks the game being created as a sequel to proj.
    /// </summary>
    public void SequelSelect()
    {
        Project g = CreateAGamePanelHander.me.WIPGame;
        g.sequel = true;
        g.sequeltouid = proj.UID;
        g.sequeltoname = proj.name;
    }
}
