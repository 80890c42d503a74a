/*
 * Handles pause-menu actions: saving through _SaveManager, loading the main menu scene behind a
 * blackout panel, opening the store page, and scaling the UI with a slider. The slider's value is
 * stored in PlayerPrefs under "uiscale". Two coroutines check savedone to either load scene 0 or
 * close the menu after a save.
 */
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

	public class pausemenuhandler : MonoBehaviour
	{
		public GameObject blackoutpanel;

		public bool savedone;
		public Canvas can;
		public Slider uiscaler;

		public GameObject rateObject;

		// Use this for initialization
		void OnEnable()
		{
			// A slider value of 0 is treated as not yet set and is restored from the saved
			// preference.
			if(uiscaler.value == 0)
			{
				uiscaler.value = (PlayerPrefs.GetFloat("uiscale"));
			}
		}
		public void savegame()
		{
			_SaveManager.SaveGame(this);
		}
		public void mainmenu()
		{
			blackoutpanel.SetActive(true);
			Application.LoadLevel("_MainMenu");
		}
		public void rate()
		{
			Application.OpenURL("market://details?id=com.examplestudio.GameStudioTycoon3");
		}

		IEnumerator checkformain()
		{
			if (savedone == true)
			{
				 Application.LoadLevelAsync(0);
				StopAllCoroutines();
			}
			else
			{
				yield return new WaitForSeconds(0.15f);
			}
		}
		IEnumerator checkforsave()
		{
			if (savedone == true)
			{
				savedone = false;
				blackoutpanel.SetActive(false);
				transform.parent.parent.gameObject.SetActive(false);
				StopAllCoroutines();
			}
			else
			{
				yield return new WaitForSeconds(0.15f);
			}
		}
		public void updateuiscale()
		{
			// 0 matches the canvas to screen width, 1 to height.
			can.GetComponent<CanvasScaler>().matchWidthOrHeight = uiscaler.value;
			PlayerPrefs.SetFloat("uiscale", uiscaler.value);
		}
	}
