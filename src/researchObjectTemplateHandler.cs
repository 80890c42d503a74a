using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One research row; id indexes the staticglobs research tables and spr is indexed by
/// staticglobs.researchpic.
/// </summary>
public class researchObjectTemplateHandler : MonoBehaviour {
	public Image img;
	public Sprite[] spr;
	public TextMeshProUGUI desc;
	public TextMeshProUGUI price;
	public float cost;
	public int id;

	/// <summary>
	/// Buys the research when money covers it, booked under expense type 5 (the ledger no other
	/// spending uses), then rebuilds the panel so the row drops out.
	/// </summary>
	public void buy () {
		_main globs = _main.vars ();
		if (globs.money >= cost) {
			globs.researchstatus [id] = true;
			globs.expenseothertype (cost, 5);
			ResearchPanelManager.researchbought ();
		}
	}
}
