using UnityEngine;
using System.Collections.Generic;

public class SavedGamesManager : MonoBehaviour {

	public static List<string> filenames = new List<string>();
	public static List<string> filemetainfo = new List<string>();
	public static List<bool> autosave = new List<bool>();
	public static int saveslotnumber = 0;

	
	/// <summary>
	/// Rebuilds the save index from the numbered files on disk, writes it to filedata.txt, clears
	/// both recreate flags and always ends by loading the main menu scene.
	/// </summary>
	public static void recreateSavedGamesList(){
		//Delete filedata.txt just for extra gurantee
		if (ES2.Exists("filedata.txt")) {
			// Dropping the old index first means the rebuilt list comes only from the scan below.
			ES2.Delete ("filedata.txt");
		}
		
		//Load all files from the "Default" directory
		string[] gotfiles = ES2.GetFiles();
		List<int> gotheadernums = new List<int> ();
		for (int i = 0; i < gotfiles.Length; i ++) {
			if(gotfiles[i].Length>=1){
			string tempped = gotfiles[i].Replace(".txt","");
				try{
					int value;
					// Only names that are a bare integer after removing ".txt" count as saves, so
					// filedata.txt and files renamed to ".badtxt" are skipped.
					if (int.TryParse(tempped, out value))
					{
						gotheadernums.Add(value);
					}
				}catch{
					Debug.Log("Not a valid file "+gotfiles[i]+", probably a .badtxt");
				}
			}
		}
		
		//sort the files,because enumerating through directory is not consistant
		gotheadernums.Sort();

		
		//save information into some lists
		int tempnumber = 0;
		//load all stored info into seperate lists
		//using temp lists to only save values after everything is checked
		List<string> tempfilenames = new List<string> ();
		List<string> tempfilemetainfo = new List<string> ();
		List<bool> tempissaveauto = new List<bool>();
		
		for (int i = 0; i < gotheadernums.Count; i ++) {
			try{
				// A file is listed only if all four summary tags exist; files missing any stay on
				// disk unlisted.
				if(ES2.Exists(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"difficulty")
				   && ES2.Exists(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"studioname")
				   && ES2.Exists(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"money")
				   && ES2.Exists(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"day"))
				{
					
					// The next slot is one above the highest valid number, so new saves never
					// reuse a listed number; with no valid saves it becomes 1.
					if(gotheadernums[i] > tempnumber){tempnumber = gotheadernums[i];}
					int daynum = ES2.Load<int>(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"day");
					string studionamenum = ES2.Load<string>(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"studioname");
					float moneynum = ES2.Load<float>(gotheadernums[i]+".txt?tag="+gotheadernums[i]+"money");
					//store data in a temp list
					tempfilenames.Add(gotheadernums[i].ToString());
					// Calendar of 28-day months and 12-month years, e.g. day 400 gives year 2,
					// month 3, day 9, shown as "3/9/2".
					int year = Mathf.FloorToInt(daynum/(28*12))+1;
					int month = (Mathf.FloorToInt(daynum/28))%12 + 1;
					int day = (daynum%28)+1;
					string dayDatemonthDateyear = ""+month+"/"+day+"/"+year;

					//for buttonmetainfo
					string tempmetainfo = studionamenum +"\n" +dayDatemonthDateyear+" | $"+moneynum.ToString("N2")+"K";
					tempfilemetainfo.Add(tempmetainfo);
					// Rebuilt entries all count as manual saves, so autosave trimming ignores them
					// afterwards.
					tempissaveauto.Add(false);
				}
			}catch{
				
				// A file that throws while loading is renamed so the integer parse skips it on
				// later rebuilds.
				ES2.Rename(gotheadernums[i]+".txt",gotheadernums[i]+".badtxt");
				Debug.Log ("Not a valid file " + gotheadernums[i]);
				
			}
		}
		//finally save all lists again
		ES2.Save(tempfilenames,"filedata.txt?tag=filenames");
		ES2.Save(tempfilemetainfo,"filedata.txt?tag=filemetainfo");
		ES2.Save(tempnumber+1,"filedata.txt?tag=saveslotnumber");
		ES2.Save(tempissaveauto,"filedata.txt?tag=autosave");

		//now make sure static variables are correctly assigned
		filenames = tempfilenames;
		filemetainfo = tempfilemetainfo;
		saveslotnumber = tempnumber+1;
		autosave = tempissaveauto;

		PlayerPrefs.SetInt("recreateSaves",0);
		PlayerPrefs.SetInt("recreateSavesGO",0);
		PlayerPrefs.Save();
		Application.LoadLevel("_MainMenu");
	}
	
	//load the saved games list from filedata.txt if it exists
	public static void loaddata(){
		try{
			if (ES2.Exists("filedata.txt?tag=filenames")){
				filenames = ES2.LoadList<string>("filedata.txt?tag=filenames");
				filemetainfo= ES2.LoadList<string>("filedata.txt?tag=filemetainfo");
				saveslotnumber= ES2.Load<int>("filedata.txt?tag=saveslotnumber");
				autosave = ES2.LoadList<bool>("filedata.txt?tag=autosave");
			}
		}catch{
		}
		print (filenames.Count + " | " + filemetainfo.Count);
	}
	
	/// <summary>
	/// The three lists are parallel: index i in each describes the same save. saveslotnumber is
	/// stored as it stands and is not advanced here.
	/// </summary>
	public static void addfile(string filename,string filemetainfoa, bool isauto){
		filenames.Add (filename);
		filemetainfo.Add (filemetainfoa);
		autosave.Add(isauto);
		ES2.Save(filenames,"filedata.txt?tag=filenames");
		ES2.Save(filemetainfo,"filedata.txt?tag=filemetainfo");
		ES2.Save(saveslotnumber,"filedata.txt?tag=saveslotnumber");
		ES2.Save(autosave,"filedata.txt?tag=autosave");
		int autofilecount = 0;//if more than 50 auto-generated files then preferably delete to keep the saved games list clean....
		int fileindex = 0;
		for (int i=0; i<autosave.Count; ++i) {
			if(autosave[i]==true) autofilecount+=1;
		}
		//actually delete them now
		if (autofilecount>50) {
			for (int i=0; i<autosave.Count; ++i) {
				if(autosave[i]==true) {
					fileindex=i;//found an autosaved file, remove it and stop the loop
					removefile (fileindex);i=int.MaxValue;
					
					
					return;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Deletes the save file and the same index from all three lists; indexnum must be in range.
	/// saveslotnumber is left unchanged.
	/// </summary>
	public static void removefile(int indexnum){
		ES2.Delete (filenames [indexnum] + ".txt");
		filenames.RemoveAt(indexnum);//remove items at the deleted index number
		filemetainfo.RemoveAt(indexnum);
		autosave.RemoveAt(indexnum);
		ES2.Save(filenames,"filedata.txt?tag=filenames");
		ES2.Save(filemetainfo,"filedata.txt?tag=filemetainfo");
		ES2.Save(autosave,"filedata.txt?tag=autosave");
	}
}
