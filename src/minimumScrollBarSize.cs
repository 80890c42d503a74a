/*
 * Keeps a `Scrollbar` handle at least `minSize` long. It clamps when enabled or when `setSize` is
 * called, then clamps again after about 0.05 seconds, which catches size changes made after the
 * first check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class minimumScrollBarSize : MonoBehaviour {
	public float minSize=.15f;
	void OnEnable () {
	setSize ();
	}
	public void setSize ()
	{
		Scrollbar sb =GetComponent< Scrollbar> ();
		if (sb.size<minSize) {
			sb.size=minSize;
		}
		StartCoroutine(waitasec());
		
	}
	IEnumerator waitasec()
	{
		float startTime=Time.realtimeSinceStartup;
		// Uses real time since startup, so the wait still ends while `timeScale` is zero.
		while(Time.realtimeSinceStartup<startTime+.05f)
		{
			yield return null;
		}
		Scrollbar sb =GetComponent< Scrollbar> ();
		if (sb.size<minSize) {
			sb.size=minSize;
		}
	}
	
}
