using UnityEngine;

/// <summary>
/// The building objects, indexed like _main.Locations.
/// </summary>
public class buildingReferences : MonoBehaviour {
	public GameObject[] buildings;
}
