/*
 * Publishes this object's `Camera` through a static field each time it is enabled.
 */
using UnityEngine;

public class maincam : MonoBehaviour {
public static Camera me;
	void OnEnable () {
		me=GetComponent<Camera>();
	}
}
