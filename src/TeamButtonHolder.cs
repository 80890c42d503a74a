using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One team's button: queue shows the current project and the next two queued, projectButtons
/// are the matching rows on the manage screen.
/// </summary>
public class TeamButtonHolder : MonoBehaviour {
	public TextMeshProUGUI[] queue;
	public Button buttonObj;
	public GameObject[] projectButtons;
}
