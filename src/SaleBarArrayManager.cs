/*
 * Exposes an array of LayoutElement bars to assign in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SaleBarArrayManager : MonoBehaviour {

	public LayoutElement[] bars;

	void Start () {
		
	}

	void Update () {
		
	}

}
