using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds the text fields and button of one loan box for loanManager.
/// </summary>
public class LoanBoxPointers : MonoBehaviour {
	public TextMeshProUGUI amount;
	public TextMeshProUGUI term;
	public TextMeshProUGUI remaingDue;
	public TextMeshProUGUI buttonText;
	public Button button;
}
