/*
 * Shows and hides a confirm/cancel row under a main button by tweening its LayoutElement preferred
 * height between 0 and 55 over 0.15 s of unscaled time. iTween calls UpdateLayoutHeight by name on
 * each step, so that method must keep its name and float parameter. showing holds the current
 * state, and every enable starts the row closed.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections;

public class ConfirmCancelButtonHandler : MonoBehaviour {
    public TextMeshProUGUI MainButtonTextObj;
    public GameObject ConfirmCancelButtons;
    public GameObject[] ButtonObjs;

    public bool showing;

    private void OnEnable()
    {
        close();
    }

    public void FirstClick()
    {
        if(showing)
        {
            close();
        } else
        {
            open();
        }
    }

    public void CancelClick()
    {
        close();
    }

    public void ConfirmClick()
    {
    }

    public void open()
    {
        Hashtable sizeT = new Hashtable();
        // The tween starts from the current height, so reversing in mid-animation does not jump.
        sizeT.Add("from", ConfirmCancelButtons.transform.gameObject.GetComponent<LayoutElement>().preferredHeight);
        sizeT.Add("to", 55f);
        sizeT.Add("time", 0.15f);
        sizeT.Add("onupdate", "UpdateLayoutHeight");
        sizeT.Add("ignoretimescale", true);
        iTween.ValueTo(gameObject, sizeT);
        showing = true;
        // Only the first child's Button is toggled. It stays non-interactable while the row is
        // collapsed.
        ConfirmCancelButtons.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = true;
    }

    public void close()
    {
        Hashtable sizeT = new Hashtable();
        sizeT.Add("from", ConfirmCancelButtons.transform.gameObject.GetComponent<LayoutElement>().preferredHeight);
        sizeT.Add("to", 0f);
        sizeT.Add("time", 0.15f);
        sizeT.Add("onupdate", "UpdateLayoutHeight");
        sizeT.Add("ignoretimescale", true);
        iTween.ValueTo(gameObject, sizeT);
        ConfirmCancelButtons.transform.GetChild(0).gameObject.GetComponent<Button>().interactable = false;
        showing = false;
    }

    public void UpdateLayoutHeight(float val)
    {
        ConfirmCancelButtons.transform.GetComponent<LayoutElement>().preferredHeight = val;
    }
}
