/*
 * Cycles through the game's locations with arrow buttons. For the selected location it shows the
 * name, the purchase cost and button state, activates only that location's building and moves the
 * main camera to the location's stored position and size. reload refreshes all of this from
 * _main.vars() and calls disablestuff, which saves employee state at the previously shown location
 * before switching buildings and notifying each avatar. Static me and curloc expose the instance
 * and current index to other code. Arrow presses are throttled by a cooldown.
 */
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class locationnavigator : MonoBehaviour
{
		public TMPro.TextMeshProUGUI locationtext;
		public _main globs;
		public int currentlocation;
		public Button purchasebtn;
		public TMPro.TextMeshProUGUI purchasebtntext;
		public TMPro.TextMeshProUGUI costtext;
		public GameObject purchaseobject;
		public  buildingReferences br;
		public static locationnavigator me = null;
		public static int curloc;
		public int lastlocation = 0;
	public static bool justboughtsomething;
		void OnEnable()
	{
		// The buildingReferences component is looked up two levels up the hierarchy, so this
		// object must sit under that parent.
		br = transform.parent.parent.gameObject.GetComponent<buildingReferences>();
		me = this;
		// Each enable resets the view to location 0.
		currentlocation = 0;
		reload();
		curloc = currentlocation;
		 
	}
		public void disablestuff(int turnon)
		{
			// Employees at lastlocation save their values before that location's building is
			// hidden.
			for(int i = 0; i < globs.EmployeeData.Count; i++)
			{
				if(globs.EmployeeData[i].location == lastlocation)
				{
					globs.EmployeeData[i].av.savevals();
				}
			}
		
			for (int i = 0; i < br.buildings.Length; i++)
			{
				if(br.buildings[i].activeSelf == true)
				{
					br.buildings[i].SetActive(false);
				}
			}
			// turnon must be a valid index into br.buildings.
			br.buildings[turnon].SetActive(true);
			var eworkmanager = ProjectManager.me.gameObject.GetComponent<EmployeeWorkManager>();
		for(int i = 0; i < eworkmanager.avs.Length; i++)
			{
				eworkmanager.avs[i].locationactivated();
			}
		// purchase sets this flag again after its reload, so it stays true only until the next
		// location switch.
		justboughtsomething = false;
		}
		public void reload()
		{
			globs = _main.vars();
				locationtext.text = globs.Locations[currentlocation].name;
		if(globs.Locations[currentlocation].owned == false)
		{
				purchaseobject.SetActive(true);
				// With rent 12.5 this shows "$12.50K", using the current culture's N2 format.
				costtext.text = "$" + globs.Locations[currentlocation].rent.ToString("N2") + "K";
				// Money equal to rent still enables the button, matching the check in purchase.
				if(globs.money < globs.Locations[currentlocation].rent)
				{
				purchasebtn.interactable = false;
					this.purchasebtntext.text = LocalizationManager.GetTermTranslation("Not Enough Money");
				}else
				{
				this.purchasebtntext.text = LocalizationManager.GetTermTranslation("Purchase");
				purchasebtn.interactable = true;
				}
		}else
		{
			purchaseobject.SetActive(false);
		}
			disablestuff(currentlocation);
			maincam.me.transform.localPosition = globs.Locations[currentlocation].camerapos;
			maincam.me.orthographicSize = globs.Locations[currentlocation].camerafov;
		}
		// Use this for initialization
		void Start () {
		globs = _main.vars();
		locationtext.text = globs.Locations[currentlocation].name;
		curloc = currentlocation;
		}
		public bool cooldown;
		public IEnumerator cool()
		{
		// cooldown is cleared 0.8 seconds after the arrow press, through
		// CoroutineUtil.WaitForRealSeconds.
		yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.8f));
		cooldown = false;
		}
		public void rightarrow()
		{
		if(cooldown == false)
		{


			lastlocation = currentlocation;
			// Wraps forward; with 4 locations, index 3 goes to 0.
			currentlocation = (currentlocation + 1) % globs.Locations.Count;
			reload();
			cooldown = true;
			StartCoroutine(cool());
		}
		
		// curloc is updated even when the press is ignored during cooldown.
		curloc = currentlocation;
		}
		public void leftarrow()
		{
		if (cooldown == false)
		{
			lastlocation = currentlocation;
			// Wraps backward from 0 to the last index.
			if (currentlocation == 0)
			{
				currentlocation = globs.Locations.Count - 1;
			}
			else
			{
				currentlocation = (currentlocation) - 1;
			}

			reload();
			cooldown = true;
			StartCoroutine(cool());
		}
		curloc = currentlocation;
		}

		public void purchase()
		{
			globs = _main.vars();

		// Re-checks money and ownership, so a repeated call does not charge for an owned location.
		if (globs.money >= globs.Locations[currentlocation].rent && globs.Locations[currentlocation].owned == false)
		{
			globs.expenseothertype(globs.Locations[currentlocation].rent, 3);
			globs.Locations[currentlocation].owned = true;
		}

		reload();
		justboughtsomething = true;
		}
	}
