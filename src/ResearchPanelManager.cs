/*
 * Lists the research items of one panel that are not yet bought and whose prerequisite is met,
 * using a pool of existing entries. OnEnable stores this instance in the static me so
 * researchbought can refresh it. reset hides every pooled entry, then turns one back on for each
 * qualifying item and fills in its picture, text, price and affordability.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using I2.Loc;

public class ResearchPanelManager : MonoBehaviour {

	public GameObject template;
	public _main globs;
	public static ResearchPanelManager me;
	public int mypanel = 1;
	public List<GameObject> spawned = new List<GameObject>();

	void OnEnable () {
		me = this;
		reset();
	}
	
	public void reset () {
		globs = _main.vars();

		for (int i = 0; i < spawned.Count; i++) {
			spawned [i].SetActive (false);
		}

		List<int> myspawned = new List<int>();

		for (int i = 0; i < staticglobs.researchtype.Length; i++) {
			if (staticglobs.researchtype [i] == mypanel && !globs.researchstatus [i]) {
				// A requirement of -1 means the item has no prerequisite; any other value is a
				// research index that must already be bought.
				if (staticglobs.researchreq [i] == -1 || globs.researchstatus[ staticglobs.researchreq [i] ]) {
					myspawned.Add (i);
				}
			}
		}

		// Entries are reused in order, so spawned must hold at least as many objects as there are
		// qualifying items.
		for (int i = 0; i < myspawned.Count; i++) {
			spawned [i].SetActive (true);
			researchObjectTemplateHandler h = spawned [i].GetComponent<researchObjectTemplateHandler> ();
			h.img.sprite = h.spr [ staticglobs.researchpic [ myspawned[i] ] ];
			h.desc.text = "<size=20>"+LocalizationManager.GetTermTranslation(staticglobs.researchnames [myspawned[i]]) +"</size>\n"+ LocalizationManager.GetTermTranslation(staticglobs.researchdefinitions [myspawned[i]]);
			h.price.text = "$" + staticglobs.researchcost [myspawned[i]].ToString("N0")+"K";
			h.cost = staticglobs.researchcost [myspawned [i]];
			h.id = myspawned [i];
			if (globs.money < h.cost) {
				h.gameObject.GetComponent<Button> ().interactable = false;
			} else {
				h.gameObject.GetComponent<Button> ().interactable = true;
			}
		}

	}

	public static void researchbought () {
		me.reset ();
	}

}
