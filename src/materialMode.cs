/*
 * Immediate-mode buttons and a toggle that drive a Playback: Play starts it, Pause flips its
 * paused state, and the toggle edits loop.
 */
using UnityEngine;

public class materialMode : MonoBehaviour
{

	public Playback playback;

	void OnGUI ()
	{

		//////////////////////
		// Regular controls //
		//////////////////////
		if (GUI.Button (new Rect (10, 10, 100, 30), "Play")) {
			playback.Play ();
		}
		if (GUI.Button (new Rect (220, 10, 100, 30), "Pause")) {
			playback.Pause (!playback.IsPaused);

		}
		playback.loop = GUI.Toggle (new Rect (10, 50, 100, 30), playback.loop, "Loop");
	}
}
