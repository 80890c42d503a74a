using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One row of the platform list; ConsoleNumber indexes globs.completedHardware.
/// </summary>
public class PlatformTemplateHandler : MonoBehaviour
{
    public TextMeshProUGUI Name;
    public TextMeshProUGUI[] TextObjs; // 0 units, 1 tech level, 2 released, 3 cost
    public Image ImageObj;
    public int ConsoleNumber = -1;
    public int techlevel;

    /// <summary>
    /// Puts the platform in the first empty slot of the game being created and hides the row, as
    /// the list never shows chosen platforms. With every slot full the click does nothing.
    /// </summary>
    public void PlatformSelect()
    {
        int[] slots = CreateAGamePanelHander.me.WIPGame.platforms;
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i] < 0)
            {
                slots[i] = ConsoleNumber;
                gameObject.SetActive(false);
                return;
            }
        }
    }
}
