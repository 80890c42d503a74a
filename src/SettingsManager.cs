/*
 * Runs a settings menu that reads graphics and volume preferences from PlayerPrefs, applies them
 * through QualitySettings and Screen, and writes them back as the player changes them. OnEnable
 * calls loadSettings, which fills the private s-fields from stored keys when "customSettings"
 * exists and from defaults otherwise, then updates the labels and sliders and applies the values.
 * Start builds six resolution choices from a stored base resolution and creates one button for
 * each, wired to SetResolution. The goleft and goright buttons step an option, apply it and call
 * saveSettings, which sets "customSettings" so that later loads read the stored values.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
 
public class SettingsManager : MonoBehaviour {
	public GameObject resolutionsPanel;
	public GameObject resButtonPrefab;
	private int fpsAccumulator;
	private int currentFps;
	public Text currentResolutionText;
	private int wantedResX;
	private int wantedResY;
	public bool fullScreenMode = true;
	private GameObject menuTransform;
	private GameObject resolutionsPanelParent;
	private Camera canvasCamera;
	private Resolution[] resolutions;
	public TextMeshProUGUI aa;
	public TextMeshProUGUI af;
	public TextMeshProUGUI fs;
	public TextMeshProUGUI vs;
	public Slider mv;//music volume
	public Slider ev;//game sounds
	/// <summary>
	/// The index order matches setsaa, where indexes 0 to 3 give 0, 2, 4 and 8 samples; the strings
	/// are also used as localization terms.
	/// </summary>
	public string[] aaoptions = new string[]{"Off","2X","4X","8X"};
	/// <summary>
	/// The index order matches setsaf: 0 is Disable, 1 is ForceEnable, 2 is Enable.
	/// </summary>
	public string[] afoptions = new string[]{"Off","Forced Only","On"};
	/// <summary>
	/// Index 0 stands for false and 1 for true; both the fullscreen and vsync labels use it.
	/// </summary>
	public string[] fsvsoptions = new string[]{"Disabled","Enabled"};
	private Resolution currentres;

	//saved settings
	private float smv;
	private float sev;
	private int saa;
	private int saf;
	private bool sfs;
	private bool svs;

	/// <summary>
	/// OnEnable indexes up to entry 4, so this needs at least five objects.
	/// </summary>
	public GameObject[] glist;
	/// <summary>
	/// Saves only if settings were stored before, so closing the menu without a change does not
	/// mark the defaults as custom.
	/// </summary>
	void OnDisable(){
		if (PlayerPrefs.HasKey("customSettings")) {
			saveSettings();
			PlayerPrefs.Save();
		}


	}
	
	void OnEnable(){
		loadSettings ();

		//find the resolution options panel
		resolutionsPanelParent=resolutionsPanel.transform.parent.parent.gameObject;
		glist [3].SetActive(false);
		glist [4].SetActive(false);
		// Turning entry 0 off and back on makes its own OnDisable and OnEnable run again, even if
		// it was already active.
		glist [0].SetActive(false);
		glist [0].SetActive(true);
	}

	void Start(){
		

		int wantedReso1 = PlayerPrefs.GetInt("_WIDTH");
		int wantedReso2 = PlayerPrefs.GetInt("_HEIGHT");
		// GetInt returns 0 for a missing key, which makes the current screen size the label.
		if (wantedReso1 == 0) { wantedReso1 = Screen.currentResolution.width;wantedReso2 = Screen.currentResolution.height;}
		resolutions = new Resolution[6];
		//add saved or detected default resolution options
		if (PlayerPrefs.HasKey("origResx")) {
			resolutions [0].width = PlayerPrefs.GetInt ("origResx");
			resolutions [0].height = PlayerPrefs.GetInt ("origResy");
			resolutions [0].refreshRate = PlayerPrefs.GetInt ("origReshz");
		} else {
			PlayerPrefs.SetInt("origResx",Screen.currentResolution.width);
			PlayerPrefs.SetInt("origResy",Screen.currentResolution.height);
			PlayerPrefs.SetInt("origReshz",Screen.currentResolution.refreshRate);
			
			resolutions [0].width = PlayerPrefs.GetInt ("origResx");
			resolutions [0].height = PlayerPrefs.GetInt ("origResy");
			resolutions [0].refreshRate = PlayerPrefs.GetInt ("origReshz");
		}
		//make alternate resolutions, each a tenth smaller than the last
		float a = 1.0f;
		for (int i=1; i<6; ++i) {
			a-=0.1f;
			resolutions[i].height = Mathf.CeilToInt (resolutions [0].height * a);
			resolutions[i].width = Mathf.CeilToInt (resolutions [0].width * a);
			resolutions[i].refreshRate = resolutions [0].refreshRate;
		}
		currentResolutionText.text = wantedReso1 + "x" + wantedReso2;
		//populate the list of resolutions
		for (int i=0; i<resolutions.Length; ++i) {
			GameObject button = Instantiate (resButtonPrefab);
			button.GetComponentInChildren<Text> ().text = resolutions[i].width + "x" + resolutions[i].height;
			// The for loop shares one variable, so each listener needs its own copy or every
			// button would use the final value.
			int index = i;
			button.GetComponent<Button> ().onClick.AddListener(() => SetResolution (index));
			
			// Passing false keeps the prefab's local layout instead of its world position.
			button.transform.SetParent (resolutionsPanel.transform, false);
		}
	}

	//called by resolution buttons
	public void SetResolution(int index){
		wantedResX = resolutions[index].width;
		wantedResY = resolutions [index].height;
		//setting default window mode to fullscreen
		sfs = true;//force bool true to make sure setresolution is setting fullscreen true
		Screen.SetResolution (wantedResX, wantedResY, sfs);
		Screen.fullScreen = true;
		PlayerPrefs.SetInt("_WIDTH", wantedResX);
		PlayerPrefs.SetInt("_HEIGHT", wantedResY);
		currentResolutionText.text = wantedResX + "x" + wantedResY;
		saveSettings();
	}

	public void ShowResolutionOptions(){


		if(!resolutionsPanelParent.activeSelf){
			
			resolutionsPanelParent.SetActive(true);
		}else{
			resolutionsPanelParent.SetActive(false);
		}
		
	}

	public void loadSettings(){
		//load saved settings
		if (PlayerPrefs.HasKey("customSettings")) {
			smv = PlayerPrefs.GetFloat("_SMV");
			sev = PlayerPrefs.GetFloat("_SEV");
			saa = PlayerPrefs.GetInt("_SAA");
			saf = PlayerPrefs.GetInt("_SAF");
			// A missing key reads as 1, so fullscreen and vsync default to enabled.
			sfs = PlayerPrefs.GetInt("_SFS",1) == 1;
			svs = PlayerPrefs.GetInt("_SVS",1) == 1;
			int temp1 = PlayerPrefs.GetInt("_WIDTH");
			int temp2 = PlayerPrefs.GetInt("_HEIGHT");
			if(temp2<=240) {temp2 = 240;}
			if(temp1<=240) {temp1 = 240;}
		}else{//no saved settings are made so just use default settings
			int temp1 = PlayerPrefs.GetInt("_WIDTH");
			int temp2 = PlayerPrefs.GetInt("_HEIGHT");
			if(temp2<=240) {temp2 = 240;}
			if(temp1<=240) {temp1 = 240;}
			
			sfs = true;
			svs = true;
			saa = 0;
			// The default anisotropic index 1 is "Forced Only".
			saf = 1;
			smv = 1.0f;
			sev = 1.0f;
			PlayerPrefs.SetInt("_SAF",saf);
		}


		float currentmv = smv;
		// The sliders run from 0 to 20 and the stored volumes from 0 to 1, so 1.0 shows as 20.
		ev.value = 20*sev;
		mv.value = 20*currentmv;

		aa.text = I2.Loc.LocalizationManager.GetTermTranslation(aaoptions[saa]);
		af.text = I2.Loc.LocalizationManager.GetTermTranslation(afoptions[saf]);
		int set1 = 0;
		if(sfs){set1=1;}
		fs.text = I2.Loc.LocalizationManager.GetTermTranslation(fsvsoptions[set1]);
		set1 = 0;
		if(svs){set1=1;}
		vs.text = I2.Loc.LocalizationManager.GetTermTranslation(fsvsoptions[set1]);

		// Fullscreen is not applied here; the screen keeps its current mode.
		setsaf ();
		setsaa ();
		setsvs ();
		Debug.Log ("saf " + saf);

	}

	/// <summary>
	/// Writes the values but does not call PlayerPrefs.Save; OnDisable and sliderupdate make that
	/// call.
	/// </summary>
	public void saveSettings(){
		PlayerPrefs.SetInt("customSettings",1);
		

		PlayerPrefs.SetFloat("_SMV",smv);
		PlayerPrefs.SetFloat("_SEV",sev);
		PlayerPrefs.SetInt("_SAA",saa);
		PlayerPrefs.SetInt("_SAF",saf);

		if (sfs) {
			PlayerPrefs.SetInt("_SFS", 1);
		}else{
			PlayerPrefs.SetInt("_SFS", 0);
		}
		if (svs) {
			PlayerPrefs.SetInt("_SVS", 1);
		}else{
			PlayerPrefs.SetInt("_SVS", 0);
		}
	}

	//button calls
	public void goleft(int num){
		switch (num)
		{
		case 0:
			//anti aliasing
			saa = (saa-1)%aaoptions.Length;
			if( saa < 0) saa = aaoptions.Length - 1;
			setsaa();
			aa.text = I2.Loc.LocalizationManager.GetTermTranslation(aaoptions[saa]);
			break;
		case 1:
			//anisotropic filtering
			saf = (saf-1)%afoptions.Length;
			if( saf < 0) saf = afoptions.Length - 1;
			setsaf();
			af.text = I2.Loc.LocalizationManager.GetTermTranslation(afoptions[saf]);
			break;
		// For the two toggles, left and right do the same thing: flip the flag.
		case 2://OFF is 0
			sfs= ! sfs;
			int set1 = 0;
			if(sfs){set1=1;}
			setsfs();
			fs.text = I2.Loc.LocalizationManager.GetTermTranslation(fsvsoptions[set1]);
			break;
		case 3://vsync
			svs = ! svs;
			set1 = 0;
			if(svs){set1=1;}
			setsvs();
			vs.text = I2.Loc.LocalizationManager.GetTermTranslation(fsvsoptions[set1]);
			break;
		}
		saveSettings ();
	}
	//button call
	public void goright(int num){
		switch (num)
		{
		case 0:
			//anti-aliasing
			saa = (saa+1)%aaoptions.Length;
			setsaa();
			aa.text = I2.Loc.LocalizationManager.GetTermTranslation(aaoptions[saa]);
			break;
		case 1://anisotropic filtering
			saf = (saf+1)%afoptions.Length;
			setsaf();
			af.text = I2.Loc.LocalizationManager.GetTermTranslation(afoptions[saf]);
			break;
		case 2://full screen
			sfs= ! sfs;
			int set1 = 0;
			if(sfs){set1=1;}
			setsfs();
			fs.text = I2.Loc.LocalizationManager.GetTermTranslation(fsvsoptions[set1]);
			break;
		case 3:
			svs= ! svs;
			set1 = 0;
			if(svs){set1=1;}
			setsvs();
			vs.text = I2.Loc.LocalizationManager.GetTermTranslation(fsvsoptions[set1]);
			break;
		}
		saveSettings ();
	}

	/// <summary>
	/// Marks settings as custom so that loadSettings reads the stored volumes; slider value 10 is
	/// stored as 0.5. sound.updatesev is called after the prefs are written.
	/// </summary>
	public void sliderupdate(){

		if (!PlayerPrefs.HasKey("customSettings")) { 
			PlayerPrefs.SetInt("customSettings",1);
			PlayerPrefs.Save();
		}
		//convert slider values in range of 0 to 20
		sev = ev.value/20;
		smv = mv.value/20;
		PlayerPrefs.SetFloat("_SMV",smv);
		PlayerPrefs.SetFloat("_SEV",sev);
		sound.updatesev ();
	}
	public void setsounds(){
	} 
	/// <summary>
	/// Any value outside 0 to 2 leaves the current filtering unchanged.
	/// </summary>
	public void setsaf(){
		switch (saf) 
		{
			case 0:
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
				break;
			case 1:
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
				break;
			case 2:
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
				break;
		}
	} 
	public void setsaa()
	{
		switch (saa) 
		{
			case 0:
				QualitySettings.antiAliasing = 0;
				break;
			case 1:
				QualitySettings.antiAliasing = 2;
				break;
			case 2:
				QualitySettings.antiAliasing = 4;
				break;
			case 3:
				QualitySettings.antiAliasing = 8;
				break;
		}
	} 
	/// <summary>
	/// Saves first, then applies the stored resolution again with the new fullscreen flag; a
	/// missing width falls back to the current screen size.
	/// </summary>
	public void setsfs(){
		saveSettings ();
		int temp1 = PlayerPrefs.GetInt("_WIDTH");
		int temp2 = PlayerPrefs.GetInt("_HEIGHT");
		if (temp1 == 0) { temp1 = Screen.currentResolution.width;temp2 = Screen.currentResolution.height;}
		Screen.SetResolution(temp1, temp2, sfs);
	} 
	public void setsvs()
	{
		if (svs) {
			// 1 waits for one vertical blank per frame; 0 turns vsync off.
			QualitySettings.vSyncCount = 1;
		}else{
			QualitySettings.vSyncCount = 0;
		}
	} 
}
