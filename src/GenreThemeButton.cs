/*
 * Each button stands for one genre or theme index and toggles it into or out of the two-slot
 * selection in CreateAGamePanelHander.me.WIPGame. On enable it sets its localized label and sets
 * Picked from whether either slot already holds its index. It then polls Update2 every 0.1 s to
 * tint itself and lock or unlock itself. Selected, the click handler, fills the first empty
 * (negative) slot or resets the slot holding its index to -1, then refreshes tint and interactable
 * at once. Once both slots are filled, unpicked buttons are disabled, so a third choice can't be
 * made.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenreThemeButton : MonoBehaviour {

	/// <summary>
	/// True makes the button read and write the genres slots; false makes it use the themes slots.
	/// </summary>
	public bool Genre =true;
	public bool Picked;
	public TMPro.TextMeshProUGUI textObj;
	public Button ButtonObj;
	/// <summary>
	/// Index into staticglobs.genres or themes, and the value stored in a slot; GenreThemePanel
	/// sets it before enabling the button.
	/// </summary>
	public int mynum;

    /// <summary>
    /// Tint for a picked button, (215, 255, 253) on a 0-255 scale.
    /// </summary>
    Color mycolor = new Color(215f / 255, 1f, 253f / 255);
	void OnEnable()
	{
		// While the handler's resetit flag is set, the label, Picked and polling are all skipped.
		if (CreateAGamePanelHander.me.resetit) return;
		if (Genre) {
			textObj.text = I2.Loc.LocalizationManager.GetTermTranslation (staticglobs.genres [mynum]);
			if (CreateAGamePanelHander.me.WIPGame.genres [0] == mynum || CreateAGamePanelHander.me.WIPGame.genres [1] == mynum) {
				Picked = true;
			} else {
				Picked = false;
			}
		} else {			
			textObj.text = I2.Loc.LocalizationManager.GetTermTranslation (staticglobs.themes [mynum]);
			if (CreateAGamePanelHander.me.WIPGame.themes [0] == mynum || CreateAGamePanelHander.me.WIPGame.themes [1] == mynum) {
				Picked = true;
			} else {
				Picked = false;
			}
		}
        // Polling starts at once and keeps each button in step with slots changed by other
        // buttons; OnDisable cancels it.
        InvokeRepeating("Update2",0,0.1f);
	}
	void OnDisable()
	{
		CancelInvoke ();
	}
	private void Update2()
	{
		if (Picked) {
			ButtonObj.gameObject.GetComponent<Image> ().color = mycolor;
		} else {
			ButtonObj.gameObject.GetComponent<Image> ().color = Color.white;
		}
		if (Genre) {
			// Both slots full: only picked buttons stay clickable so they can be cleared, e.g.
			// genres {2, 5} leaves buttons 2 and 5 enabled and the rest disabled.
			if (CreateAGamePanelHander.me.WIPGame.genres [0] >= 0 && CreateAGamePanelHander.me.WIPGame.genres [1] >= 0)
        {
				if (!Picked) {
					ButtonObj.interactable = false;
				} else {
					ButtonObj.interactable = true;
				}        
			}
			else if (!Picked) {
				ButtonObj.interactable = true;
			}
		} 
		else {
			if (CreateAGamePanelHander.me.WIPGame.themes [0] >= 0 && CreateAGamePanelHander.me.WIPGame.themes [1] >= 0){
				if (!Picked) {
					ButtonObj.interactable = false;
				} else {
					ButtonObj.interactable = true;
				}
			}
			else if (!Picked) {
				ButtonObj.interactable = true;
			}
		}
	}
	/// <summary>
	/// If the button is unpicked and both slots are full, neither branch assigns and Picked stays
	/// false.
	/// </summary>
	public void Selected()
	{
		if (!Picked) {																						//Not picked
			if (Genre) {																					
				if (CreateAGamePanelHander.me.WIPGame.genres [0] < 0) {										//GenreA is empty, so it'll be set to this Genre
					CreateAGamePanelHander.me.WIPGame.genres [0] = mynum;
					Picked = true;
				} 
// If genre B is empty, set it to this Genre
				else if (CreateAGamePanelHander.me.WIPGame.genres [1] < 0) {
					CreateAGamePanelHander.me.WIPGame.genres [1] = mynum;
					Picked = true;
				}
			} 

			//Theme		
			else if (CreateAGamePanelHander.me.WIPGame.themes [0] < 0) {
				CreateAGamePanelHander.me.WIPGame.themes [0] = mynum;
				Picked = true;
			} 
			else if (CreateAGamePanelHander.me.WIPGame.themes [1] < 0) {
				CreateAGamePanelHander.me.WIPGame.themes [1] = mynum;
				Picked = true;
			}
		} else {																							//If was picked
			if (Genre) {
				// Clearing writes -1, the empty marker the < 0 checks look for.
				if (CreateAGamePanelHander.me.WIPGame.genres [0] == mynum) {
					CreateAGamePanelHander.me.WIPGame.genres [0] = -1;
					Picked = false;
				} 
				else if (CreateAGamePanelHander.me.WIPGame.genres [1] == mynum) {
					CreateAGamePanelHander.me.WIPGame.genres [1] = -1;
					Picked = false;
				}
			} 
			else {
				if (CreateAGamePanelHander.me.WIPGame.themes [0] == mynum) {
					CreateAGamePanelHander.me.WIPGame.themes [0] = -1;
					Picked = false;
				} 
				else if (CreateAGamePanelHander.me.WIPGame.themes [1] == mynum) {
					CreateAGamePanelHander.me.WIPGame.themes [1] = -1;
					Picked = false;
				}
			}
		}
		if (Picked) {
			ButtonObj.gameObject.GetComponent<Image> ().color = mycolor ;
		} else {
			ButtonObj.gameObject.GetComponent<Image> ().color = Color.white;
		}
		// Unlike Update2, this never re-enables buttons after a slot frees; the next poll does
		// that within 0.1 s.
		if (Genre) {
			if (CreateAGamePanelHander.me.WIPGame.genres [0] >= 0 && CreateAGamePanelHander.me.WIPGame.genres [1] >= 0){
				if (!Picked) {
					ButtonObj.interactable = false;
				} else {
					ButtonObj.interactable = true;
				}
			}
		} else {			
			if (CreateAGamePanelHander.me.WIPGame.themes [0] >= 0 && CreateAGamePanelHander.me.WIPGame.themes [1] >= 0){
				if (!Picked) {
					ButtonObj.interactable = false;
				} else {
					ButtonObj.interactable = true;
				}
			}
		}
	}
}
