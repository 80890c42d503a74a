/*
 * Yields one frame at a time until the given seconds of real time pass, so Time.timeScale does not
 * affect the wait.
 */
using System.Collections;
using UnityEngine;

public static class CoroutineUtil {

	public static IEnumerator WaitForRealSeconds (float time) {
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
	}

}
