/*
 * Exposes this object's panel array through a static reference set on enable.
 */
using UnityEngine;

public class panelList : MonoBehaviour {
public GameObject[] Panels;
public static panelList me;
	void OnEnable () {
		me=this;
	}
}
