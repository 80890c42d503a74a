/*
 * Gives the UI a public method that forwards to _OnlineHandler.showAchievements.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class ViewAchManager : MonoBehaviour
{
	public void ViewAch()
	{
		_OnlineHandler.showAchievements();
	}
	void OnEnable()
    {
		
	}
}
