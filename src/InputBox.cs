/*
 * Inspector references to a TextMeshPro label, a legacy Text and an InputField.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class InputBox : MonoBehaviour
{
	public TextMeshProUGUI Text1;
	public Text Text2;
	public InputField input;

}
