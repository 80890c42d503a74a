/*
 * Holds the image and text references for one award box.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AwardBoxPointers : MonoBehaviour {
    public Image pic;
    public TextMeshProUGUI[] textobj;
}
