/*
 * Holds a serialized top and bottom colour, white and black by default, beside an empty vertex
 * method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient
 
{
	[SerializeField]
	private Color32 topColor = Color.white;
	[SerializeField]
	private Color32 bottomColor = Color.black;

	public void ModifyVertices()
	{
	}
}
