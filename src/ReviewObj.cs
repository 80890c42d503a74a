/*
 * Shows one reviewer's text and score from a project, picked by mynum, and fades its three labels
 * in one after another. reset and OnDisable hide the labels at once. fadeIn fades in the name over
 * 0.4s, then the blurb after 0.5s of real time, then the score 0.7s after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using I2.Loc;

public class ReviewObj : MonoBehaviour {

	public TextMeshProUGUI name;
	public TextMeshProUGUI blurb;
	public TextMeshProUGUI score;
	public Project temp;
	public int mynum;
	bool cjk;

	void OnEnable () {
	}

	public void reset () {
		blurb.text = LocalizationManager.GetTermTranslation (temp.reviewtext [mynum]);
		// A score of 8 shows as 8.0/10.
		score.text = LocalizationManager.GetTermTranslation("Score") + ": " + temp.reviewScores [mynum].ToString ("N1") + "/10";
		name.CrossFadeAlpha (0, 0, true);
		blurb.CrossFadeAlpha (0, 0, true);
		score.CrossFadeAlpha (0, 0, true);
	}

	void OnDisable () {
		name.CrossFadeAlpha (0, 0, true);
		blurb.CrossFadeAlpha (0, 0, true);
		score.CrossFadeAlpha (0, 0, true);
	}

	public void fadeIn () {
		name.CrossFadeAlpha (1, 0.4f, true);
		StartCoroutine (timed ());
	}

	IEnumerator timed () {
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.5f));
		blurb.CrossFadeAlpha (1, 0.8f, true);
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (0.7f));
		score.CrossFadeAlpha (1, 0.6f, true);
	}

}
