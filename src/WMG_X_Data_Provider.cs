using UnityEngine;

/// <summary>
/// Holds values a chart can read from fields or properties set in the inspector. The vector fields
/// and test properties exist only for trying out paths.
/// </summary>
public class WMG_X_Data_Provider : MonoBehaviour
{	
	// If you need to pass in data from somewhere else in unity, feel free to add variable fields to this class
	// NOTE: fields, but properties also work
	public float dataField;
	public string labelField;
	public string idField;
	//Test variables used with setting paths in inspector. You can ignore
	public Vector2 vec1, vec2, vec3;
	public System.Collections.Generic.List<Vector2> vector2List;

	public float TestProperty { get; set; }

	public Vector2 TestPropertyWithFields { get; set; }
}
