// Stand-in for Graph Maker (WMG_*): graphs keep the series, labels and values the game sets; Refresh fits
// an auto-scaling y axis to the points of the WMG_Series under the graph and rebuilds its number labels.
// Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class WMG_List<T> : List<T>
{
	public void SetList(IEnumerable<T> values)
	{
		List<T> copy = new List<T>(values);
		Clear();
		AddRange(copy);
	}
}

public class WMG_Series : MonoBehaviour
{
	public string seriesName;
	public float pointWidthHeight;
	public WMG_List<Vector2> pointValues = new WMG_List<Vector2>();
}

public class WMG_Axis
{
	public int AxisNumTicks = 5;
	public float AxisMinValue = 0, AxisMaxValue = 100;
	public bool MinAutoGrow, MinAutoShrink, MaxAutoGrow, MaxAutoShrink, SetLabelsUsingMaxMin;
	public WMG_List<string> axisLabels = new WMG_List<string>();
}

public class WMG_Axis_Graph : MonoBehaviour
{
	public WMG_Axis xAxis = new WMG_Axis(), yAxis = new WMG_Axis();

	public void Init() { }

	public void Refresh()
	{
		bool any = false;
		float lo = 0, hi = 0;
		foreach (WMG_Series s in GetComponentsInChildren<WMG_Series>(true))
			foreach (Vector2 v in s.pointValues)
			{
				lo = any ? Mathf.Min(lo, v.y) : v.y;
				hi = any ? Mathf.Max(hi, v.y) : v.y;
				any = true;
			}
		if (any)
		{
			if (yAxis.MaxAutoGrow && hi > yAxis.AxisMaxValue || yAxis.MaxAutoShrink && hi < yAxis.AxisMaxValue) yAxis.AxisMaxValue = hi;
			if (yAxis.MinAutoGrow && lo < yAxis.AxisMinValue || yAxis.MinAutoShrink && lo > yAxis.AxisMinValue) yAxis.AxisMinValue = lo;
		}
		if (!yAxis.SetLabelsUsingMaxMin) return;
		yAxis.axisLabels.Clear();
		for (int i = 0; i < yAxis.AxisNumTicks; i++)
			yAxis.axisLabels.Add((yAxis.AxisMinValue + (yAxis.AxisMaxValue - yAxis.AxisMinValue) * i / Mathf.Max(1, yAxis.AxisNumTicks - 1)).ToString("0"));
	}
}

public class WMG_Pie_Graph : MonoBehaviour
{
	public WMG_List<string> sliceLabels = new WMG_List<string>();
	public WMG_List<float> sliceValues = new WMG_List<float>();

	/// <summary>
	/// Both do nothing in this stub, so no pie is built or drawn, unlike Graph Maker, which draws
	/// the slices.
	/// </summary>
	public void Init() { }
	public void Refresh() { }
}

public class WMG_Data_Source : MonoBehaviour { }
