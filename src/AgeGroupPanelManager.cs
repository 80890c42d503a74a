/*
 * Fills a statistics table and a pie chart with fan counts summed from the shared fan arrays,
 * grouped by genre, age band or device type according to panelnum. Each time the panel is enabled
 * it reads the arrays again, writes per-row sums into the table's text cells, then gives the graph
 * its labels and slice values and refreshes it. Table children come in label/value pairs, with the
 * last child holding the grand total.
 */
using System;
using UnityEngine;
using TMPro;
using I2.Loc;

public class AgeGroupPanelManager : MonoBehaviour
{
	public GameObject table1;

	public WMG_Pie_Graph grph;
	/// <summary>
	/// Set after the first enable so the row striping is applied only once.
	/// </summary>
	bool once;
	_main globs;
	public WMG_Data_Source data;

	/// <summary>
	/// Reallocated in each case to match that view's bucket count, so old sums never carry over
	/// between enables.
	/// </summary>
	public float[] plats = new float[10];
	WMG_List<float> d = new WMG_List<float>();

	public int panelnum = 1; //0 genres 1 ages 2 platforms

	void OnEnable()
	{
		int tr = 0;

		grph.Init();

		globs = _main.vars();

		switch (panelnum)
		{

			//##################################################### Genre Panel #############################################################

			case 0:

				if (!once)
				{
					for (int panel = 0; panel < 19; panel++)
					{
						// Shades both cells of every odd row pair light grey to give alternating
						// stripes.
						if (panel % 2 == 1)
						{
							table1.transform.GetChild(panel * 2).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(.92f, .92f, .92f);
							table1.transform.GetChild((panel * 2) + 1).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(.92f, .92f, .92f);
						}

					}

					once = true;
				}

				// Slots 0-11 are summed from fansarray and slots 12-17 from fansarrayexta.
				plats = new float[18];

				WMG_List<string> plats1 = new WMG_List<string>();

				for (int g = 0; g < 18; g++)
				{
					table1.transform.GetChild(g * 2).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTermTranslation(staticglobs.genres[g]);
					// Slice labels are cut to 5 characters to fit the pie chart.
					plats1.Add(I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.genres[g]).Truncate(5));
				}
				grph.sliceLabels.SetList(plats1);

				tr = 0;
				int tt = 0;

				for (int platform = 0; platform < 12; platform++)
				{
					for (int audience = 0; audience < 4; audience++)
					{
						for (int age = 0; age < 50; age++)
						{
							// fansarray is laid out as 600 entries per audience, 50 per platform
							// and one per age, e.g. audience 1, platform 2, age 3 gives 600 + 100
							// + 3 = 703.
							tr = globs.fansarray[(audience * 600) + (platform * 50) + age];
							tt += tr;
							plats[platform] += tr;
						}

					}

					table1.transform.GetChild(1 + (platform * 2)).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = plats[platform].ToString("N0");
				}

				for (int exta = 0; exta < 6; exta++)
				{
					for (int audience = 0; audience < 4; audience++)
					{
						for (int age = 0; age < 50; age++)
						{
							// fansarrayexta uses blocks of 300 per audience and 50 per column,
							// e.g. audience 2, column 1, age 0 gives 650.
							tr = globs.fansarrayexta[(audience * 300) + (exta * 50) + age];
							tt += tr;
							plats[exta + 12] += tr;
						}

					}

					table1.transform.GetChild(1 + ((exta + 12) * 2)).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = plats[exta + 12].ToString("N0");
				}

				d = new WMG_List<float>();

				for (int z = 0; z < 18; z++)
				{
					d.Add(plats[z]);
				}

				grph.sliceValues.SetList(d);



				// The last child of the table shows the sum of every entry read above.
				table1.transform.GetChild(table1.transform.childCount - 1).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = tt.ToString("N0");

				grph.Refresh();

				break;

			//##################################################### Age Panel #############################################################

			case 1:

				if (!once)
				{
					for (int panel = 0; panel < 11; panel++)
					{
						if (panel % 2 == 1)
						{
							table1.transform.GetChild(panel * 2).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(.92f, .92f, .92f);
							table1.transform.GetChild((panel * 2) + 1).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(.92f, .92f, .92f);
						}

					}

					once = true;
				}

				plats = new float[10];

				tr = 0;
				for (int t = 0; t < globs.fansarray.Length; t++)
				{
					// t % 50 is the age within its block and dividing by 5 gives one of 10 bands,
					// e.g. t = 703 gives age 3, band 0, and t = 648 gives age 48, band 9.
					plats[Mathf.FloorToInt((t % 50) / 5)] += globs.fansarray[t];
				}

				for (int t = 0; t < globs.fansarrayexta.Length; t++)
				{
					plats[Mathf.FloorToInt((t % 50) / 5)] += globs.fansarrayexta[t];
				}

				for (int a = 0; a < 10; a++)
				{
					table1.transform.GetChild(1 + (a * 2)).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = plats[a].ToString("N0");
				}

				int total = 0;

				d = new WMG_List<float>();

				for (int a = 0; a < 10; a++)
				{
					// Each band sum is truncated to int before being added to the total.
					total += (int)plats[a];
					d.Add(plats[a]);
				}

				grph.sliceValues.SetList(d);

				table1.transform.GetChild(table1.transform.childCount - 1).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = total.ToString("N0");

				grph.Refresh();

				break;

			//##################################################### Platforms Panel #############################################################

			case 2:

				if (!once)
				{
					for (int panel = 0; panel < 5; panel++)
					{
						if (panel % 2 == 1)
						{
							table1.transform.GetChild(panel * 2).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(.92f, .92f, .92f);
							table1.transform.GetChild((panel * 2) + 1).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(.92f, .92f, .92f);
						}

					}

					once = true;
				}

				plats = new float[4];
				WMG_List<string> plats2 = new WMG_List<string>();

				string[] devicetypes;
				devicetypes = new string[4]{"PC","Console","Handheld","Mobile"};

				for (int g = 0; g < 4; g++)
				{



					table1.transform.GetChild(g * 2).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTermTranslation(devicetypes[g]);
					plats2.Add(I2.Loc.LocalizationManager.GetTermTranslation(devicetypes[g]).Truncate(9));
				}
				grph.sliceLabels.SetList(plats2);

				tr = 0;
				// tt was declared in the genre case; switch sections share one scope, so here it
				// is only reset.
				tt = 0;

				for (int platform = 0; platform < 12; platform++)
				{
					for (int audience = 0; audience < 4; audience++)
					{
						for (int age = 0; age < 50; age++)
						{
							tr = globs.fansarray[(audience * 600) + (platform * 50) + age];
							tt += tr;
							// Here the audience index is the device type and matches the devicetypes
							// order.
							plats[audience] += tr;
						}

						// This cell is rewritten on every platform pass with the running sum, so
						// it ends up holding the full count after the last pass.
						table1.transform.GetChild(1 + (audience * 2)).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = plats[audience].ToString("N0");
					}
				}

				for (int exta = 0; exta < 6; exta++)
				{
					for (int audience = 0; audience < 4; audience++)
					{
						for (int age = 0; age < 50; age++)
						{
							// A failing index is printed and that entry is left out of both the
							// device sum and the grand total.
							try
							{
								tr = globs.fansarrayexta[(audience * 300) + (exta * 50) + age];
								tt += tr;
								plats[audience] += tr;
							}
							catch
							{
								print("j i r " + audience + " | " + exta + " | " + age);
							}
						}
						table1.transform.GetChild(1 + (audience * 2)).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = plats[audience].ToString("N0");

					}

					
				}

				d = new WMG_List<float>();

				for (int z = 0; z < 4; z++)
				{
					d.Add(plats[z]);
				}

				grph.sliceValues.SetList(d);

				table1.transform.GetChild(table1.transform.childCount - 1).GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = tt.ToString("N0");

				grph.Refresh();

				break;

		}



	}
}

public static class StringExt
{
	/// <summary>Returns the first characters of a string.</summary>        
	public static string Truncate(this string value, int maxLength)
	{
		// Null or empty input is handed back unchanged.
		if (string.IsNullOrEmpty(value)) return value;
		return value.Length <= maxLength ? value : value.Substring(0, maxLength);
	}
}
