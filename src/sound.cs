using UnityEngine;

/// <summary>
/// Sits on a sound-effect AudioSource and keeps its volume at the "_SEV" setting (1 until set).
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class sound : MonoBehaviour {
	void OnEnable(){
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SEV",1);
	}

	public static void updatesev(){
		foreach (sound s in FindObjectsOfType<sound>()){
			s.OnEnable();
		}
	}
}
