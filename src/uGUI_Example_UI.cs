/*
 * uGUI button click handlers that play a Playback, toggle its pause or stop it.
 */
using UnityEngine;

public class uGUI_Example_UI : MonoBehaviour
{

	public Playback p;

	public void OnPlayButtonClick ()
	{
		p.Play ();
	}

	public void OnPauseButtonClick ()
	{
		p.Pause (!p.IsPaused);
	}

	public void OnStopButtonClick ()
	{
		p.Stop ();
	}
}
