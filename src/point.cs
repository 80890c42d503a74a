/*
 * Waypoint that caches its world position and yaw-only rotation on enable, and holds occupancy,
 * arrival and reservation state.
 */
using UnityEngine;

public class point : MonoBehaviour {
public Vector3	pos;
public bool		occupied;
public bool		arrived;
public Vector3	rotation;
public GameObject reservedfor;

	private void OnEnable () {
		rotation=new Vector3(0,transform.rotation.eulerAngles.y,0);
		pos=transform.position;
	}
}
