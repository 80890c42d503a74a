/*
 * Copies a static async load operation's progress onto this object's `Slider` every frame.
 */
using UnityEngine;

public class loadbarmanager : MonoBehaviour {
public static AsyncOperation loader;
	
	private void Update()
	{
		
		if(loader != null)
		GetComponent<UnityEngine.UI.Slider>().value = loader.progress;
	}
}
