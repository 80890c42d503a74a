using UnityEngine;

/// <summary>
/// One office location: rent to buy it, camera framing, and 20 chairs holding the UID of the
/// seated employee.
/// </summary>
[System.Serializable]
public class LocationData {
	public string name = string.Empty;
	public bool owned;
	public float rent;
	public Vector3 camerapos;
	public float camerafov;
	public bool[] ChairInUse = new bool[20];
	public float[] EmpUID = new float[20];
}
