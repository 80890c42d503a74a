/*
 * Plays randomly chosen clips back to back, never the same clip twice in a row when several exist,
 * at a third of the stored `_SMV` volume. It destroys itself when that value is zero.
 */
using UnityEngine;

public class keepAlive : MonoBehaviour {
	public AudioClip[] clips;
	public AudioSource src;
	public int last = -1;
	private void OnEnable ()
	{
		src.volume=PlayerPrefs.GetFloat("_SMV")/3;
		
		if(PlayerPrefs.GetFloat("_SMV")==0)
			Destroy(gameObject);
	}

    // Update is called once per frame
   void Update () {
	if(!src.isPlaying)
	{
		int newrot=Random.Range(0,clips.Length);
		
		// Redraws until the pick differs from the last one; with one clip, that clip repeats.
		while(newrot==last && clips.Length>1)
			newrot=Random.Range(0,clips.Length);
		
		last = newrot;
		
		src.PlayOneShot(clips[newrot]);
	}
}
}
