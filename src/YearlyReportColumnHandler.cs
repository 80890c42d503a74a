/*
 * Fills a report column with random values once at Start: a year in the first text, a dollar
 * figure in each of the others.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using TMPro;

public class YearlyReportColumnHandler : MonoBehaviour
{
	public TextMeshProUGUI[] ColumnTextObjs;
	public GameObject ProfitObj;
    // Start is called before the first frame update
   void Start()
   {
	   ColumnTextObjs[0].text = Random.Range(1970,2050).ToString();
	   for(int i = 1; i < ColumnTextObjs.Length; i++)
	   {
		   ColumnTextObjs[i].fontSizeMax = 15;
		   // Range excludes its upper bound, so amounts run 1 to 19,999, shown with separators,
		   // e.g. $12,345K.
		   ColumnTextObjs[i].text = "$" + Random.Range(1,20000).ToString("N0") + "K";
	   }
   }
}
