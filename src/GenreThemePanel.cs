/*
 * Shows the genre or theme picker; setGenre must pick the mode before the panel is enabled. On
 * enable it sets the localized header, hides every pooled button, then configures and activates
 * one button per entry of staticglobs.genres or themes, so buttons needs at least that many
 * entries. The scroll position is reset to the top, and Delay resets it again 0.01 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenreThemePanel : MonoBehaviour  {

    public GameObject [] buttons;
	public TMPro.TextMeshProUGUI HeaderTextObj;
    public bool Genres = true;


	public void setGenre(bool a)
	{
		Genres = a;
	}

	void OnEnable()
	{
		if (CreateAGamePanelHander.me.resetit) return;
		this.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		if (Genres) {
			HeaderTextObj.text = I2.Loc.LocalizationManager.GetTermTranslation ("Projects") + " - " + I2.Loc.LocalizationManager.GetTermTranslation ("Genres");
		} else {		
			HeaderTextObj.text = I2.Loc.LocalizationManager.GetTermTranslation ("Projects") + " - " + I2.Loc.LocalizationManager.GetTermTranslation ("Themes");
		}
		for (int i = 0; i < buttons.Length; i++) {
			buttons [i].SetActive (false);
		}
        		
		if (Genres) {
			for (int i = 0; i < staticglobs.genres.Length; i++) {
				// Genre and mynum are set before SetActive, because SetActive(true) runs the
				// button's OnEnable immediately and that reads them.
				buttons [i].GetComponent<GenreThemeButton> ().Genre = true;
                buttons [i].GetComponent<GenreThemeButton>().mynum = i;
				buttons [i].SetActive (true);
			}
		} else {
			for (int i = 0; i < staticglobs.themes.Length; i++) {
				buttons [i].GetComponent<GenreThemeButton> ().Genre = false;
				buttons [i].GetComponent<GenreThemeButton> ().mynum = i;
				buttons [i].SetActive (true);
			}

		}
		this.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
		Invoke ("Delay", 0.01f);
	}
	public void Delay()
	{
		this.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
	}
}
