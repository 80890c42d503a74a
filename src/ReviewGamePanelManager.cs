/*
 * Shows the review screen for the project in WIPGame. On enable it resets each ReviewObj with its
 * index and that project, puts the project name in the header and shows the mean of six review
 * scores. A coroutine then fades in the reviewers two at a time on real-time delays, first after
 * 0.3s and then every 0.8s, and finally fades in the average.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ReviewGamePanelManager : MonoBehaviour {

	public _main globs;
	public ReviewObj[] revs;
	public TextMeshProUGUI headertext;
	public TextMeshProUGUI scoreaveragetext;
	public Project WIPGame = new Project();
	public Color col = new Color (0.1686f, 0.1686f, 0.1686f, 1f);

	public void reset () {
		// Hides the average at once so that fourth can fade it back in.
		scoreaveragetext.CrossFadeColor (Color.clear, 0, true, true);
		for (int i = 0; i < revs.Length; i++) {
			revs [i].mynum = i;
			revs [i].temp = WIPGame;
			revs [i].reset ();
		}
	}

	void OnEnable () {
		reset ();
		headertext.text = WIPGame.name;
		float myscore = 0;
		// Averages exactly six scores, so reviewScores needs at least six entries; for example 6,
		// 7, 8, 7, 9 and 5 add up to 42, which gives 7.0.
		for (int i = 0; i < 6; i++) {
			myscore += WIPGame.reviewScores [i];
		}
		myscore /= 6f;
		scoreaveragetext.text = I2.Loc.LocalizationManager.GetTermTranslation("Average Score")+": "+myscore.ToString ("N1");
		StartCoroutine (timed ());
	}

	IEnumerator timed () {
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.3f));
		first ();
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.8f));
		second ();
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.8f));
		third ();
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.8f));
		fourth ();
	}

	public void first () {
		revs [0].fadeIn ();
		revs [1].fadeIn ();
	}

	public void second () {
		revs [2].fadeIn ();
		revs [3].fadeIn ();
	}

	public void third () {
		revs [4].fadeIn ();
		revs [5].fadeIn ();
	}

	public void fourth () {
		scoreaveragetext.CrossFadeColor (col, 0.6f, true, true);
	}

	void Update () {
	}

}
