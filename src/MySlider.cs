/*
 * Bundles a slider with two text labels, all assigned in the Unity editor.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class MySlider : MonoBehaviour
{
    public TextMeshProUGUI textObja, textObjb;
    public Slider sliderObj;
}
