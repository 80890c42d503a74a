/*
 * Serializable record of atlas textures, per-material rectangles and texture property names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class MB_AtlasesAndRects
{
	public Texture2D[] atlases;
	public Dictionary<Material, Rect> mat2rect_map;
	public string[] texPropertyNames;
}
