/*
 * Shows a smoothed frame time and frame rate in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class bl_FramesPerSeconds : MonoBehaviour {

	#region Private members
	[SerializeField]
	Text FPSText;
	#endregion

	#region Unity Methods
	float deltaTime = 0.0f;
	
	void Update ()
	{
			
		if (FPSText == null)
			return;
		// Moving average, e.g. 0.02 with a 0.03 frame gives 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} FPS)", msec, fps);
		FPSText.text = text.ToUpper();
	}
	#endregion
}
