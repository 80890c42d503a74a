using UnityEngine;

public class Demo : MonoBehaviour
{
	// Use this for initialization
	void Awake()
    {
        // Forces 480x854 fullscreen. Update turns the object 90 degrees per second about Z.
        Screen.SetResolution(480, 854, true);
	}
	
	// Update is called once per frame
	void Update()
    {
        transform.Rotate(new Vector3(0, 0, (Time.deltaTime * 90)));
	}

    void OnGUI()
    {
        GUI.Label(new Rect(5, 5, 300, 50), "UnityVersion:" + Application.unityVersion);
    }
}
