/*
 * Holds an integer position that the left and right arrow buttons move between min and max, and
 * turns off each arrow when position is at or beyond its bound.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// Handles resets when close to save time on scripting
/// </summary>
public class SimpleConfirmWithArrowsHandler : MonoBehaviour
{
    public Button leftarrow;
    public Button rightarrow;
    public TextMeshProUGUI TextObj;
    public int position;
    public int max;
    public int min;


    private void OnEnable()
    {
        CheckArrows();
    }

    public void ResetPosition()
    {
        // Zero is set without checking it against min or max.
        position = 0;
        CheckArrows();
    }

    public void left()
    {
        // At min the step is skipped, but CheckArrows still runs to refresh both buttons.
        if (position > min)
        {
            position--;
        }
        CheckArrows();
    }

    public void right()
    {
        if (position < max)
        {
            position++;
        }
        CheckArrows();
    }

    public void CheckArrows()
    {
        // With min 0 and max 2, position 0 disables left, and position 2 disables right.
        if (position <= min)
        {
            leftarrow.interactable = false;
        }
        else
        {
            leftarrow.interactable = true;
        }

        if (position >= max)
        {
            rightarrow.interactable = false;
        }
        else
        {
            rightarrow.interactable = true;
        }
    }
}
