using UnityEngine;
using TMPro;

/// <summary>
/// The four point boxes (tech, logic, graphics, sound).
/// </summary>
public class StatPointBoxesUI : MonoBehaviour {
	public TextMeshProUGUI[] TextObjs;

	public void setPoints(int[] pts){
		for (int i = 0; i < TextObjs.Length; i++) {
			TextObjs[i].text = pts[i].ToString("N0");
		}
	}
}
