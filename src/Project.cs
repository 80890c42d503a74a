using UnityEngine;
using System.Collections.Generic;
using TeamUtility.IO;

/// <summary>
/// Holds one project's data. Games, contracts, engines and hardware share these fields, and type
/// decides which are read.
/// </summary>
public class Project : MonoBehaviour {
	public int UID;
	public bool amIQueued;
	public bool iscustom;
	public int type; // 0 = game, 1 = contract, 2 = engine, 3 = hardware
	public bool placepointsinrequired;
	public int startDate;
	public int endDate;
	public bool userreleases;
	public bool released;
	public float cost;
	public int gameEngine = -1; //which engine does the game use
	public int projectleader;
	public float complexity;
	/// <summary>
	/// -1 marks an unset level. Engine and hardware completion averages only the first three
	/// entries.
	/// </summary>
	public int[] techlevels = new int[]{ -1, -1, -1, -1, -1, -1, -1, -1 };
	public int[] projectroles = new int[]{ -1, -1, -1, -1, -1, -1, -1, -1 }; // team roles
	public int devlength;
	public int TechLevel; // generic tech level for engine and hardware
	public string picname = string.Empty; // the path for the icon pic
	public string sprite = string.Empty; // used to identify the games sale sprite.
	public string name = string.Empty;
	public string secondaystring = string.Empty;
	public float hype;
	public float wordofmouth;
	public List<float> income = new List<float> (); // on release income points - IMPORTANT TO RECORD SINCE KILLING SKILLS BRING PRODUCTION BACK DOWN
	public List<float> expense = new List<float> ();  // on release expenses - IMPORTANT TO RECORD SINCE KILLING SKILLS BRING PRODUCTION BACK DOWN
	/// <summary>
	/// Fixed at 50 entries; completed hardware gets a fresh zeroed array.
	/// </summary>
	public int[] salesdata = new int[50]; // tracking the sales at its current position. position 1 is the day of release, and so on so on
	public int artstyle; // 1 = realistic, 2 = cartoon, 3 = pixel, 4 = low poly
	public int arttone; // 1 = dark, 2 = bright
	public float[] reviewScores = new float[6]; // 0 = story, 1 = art, 2 = music, 3 = mechanics, 4 = performance, 5 = polish.
	public string[] reviewtext = new string[]{ string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty };
	/// <summary>
	/// A contract succeeds when the total generated across all four entries reaches the total
	/// required. Per entry it can fall short: 5,5,5,5 against 10,0,0,0 passes.
	/// </summary>
	public int[] generatedPoints = new int[4];
	public int[] requiredPoints = new int[4];
	public float reward;
	public float refund;
	public float fee;
	public bool releasedatesetandwaiting;
	/// <summary>
	/// For games, endDate becomes the pickup day plus this many days.
	/// </summary>
	public int daystocomplete;
	public bool isMMO;
	public float prevRev;
	public int[] platforms = new int[]{ -1, -1, -1 };
	public int[] genres = new int[]{ -1, -1, -1 };
	public int[] themes = new int[]{ -1, -1, -1 };
	public int esrbRating = 1; // 1 = M, 2 = T, 3 = E
	public int releasestatus;
	public bool mmo;
	public bool sequel;
	public float sequeltouid;
	/// <summary>
	/// For non-MMO contracts this is the length in days added to the pickup day to get endDate.
	/// </summary>
	public int supportlevel;
	public float supportcost;
	public float players;
	public bool workingonupdate;
	public float[] othervalues = new float[6];
	/// <summary>
	/// The first three default shares add up to 1.
	/// </summary>
	public float[] barvalues = new float[]{ 0.33f, 0.33f, 0.34f, 0f, 0f, 0f };
	public bool isBackedByPublisher;
	public float publisherMoneyAdvance;
	public float publisherPenalty;
	public float publisherMinRating;
	public int publisherRequiredPrice;
	public float publisherRequiredSales;
	public int requiredReleaseDate;
	public float publishercut;
	public int publisherNumber = -1;
	public int[] publisherRequiredGenres = new int[3];
	public int[] publisherRequiredThemes = new int[3];
	public int[] publisherRequiredPlatforms = new int[4];
	public int priceRange;
	public bool onsale;
	public float saleModifier;
	public bool earlyaccess;
	public List<int> DLCListInt = new List<int> ();
	public int currentDLCReleased = -1;
	public int currentDLCInProgress = -1;
	public bool abandoned;
	public int thirdpartyinvestment;
	public int assignedTeam = -1;
	/// <summary>
	/// For MMO contracts, entry 0 must hold the UID of the completed game whose currentDLCReleased
	/// is raised on success.
	/// </summary>
	public List<int> miscint = new List<int> (); // misc int data for a project. Lets us hold as many as needed cause im lazy.
	public List<float> miscfloat = new List<float> (); // misc float data for the project.
	public List<bool> miscbool = new List<bool> (); // misc bool data for the project.
	public int[] adsliders = new int[3];
	public string sequeltoname = string.Empty;
	public List<MMOUpdate> Updates = new List<MMOUpdate> (); // updates for the mmo. Allows them to have multiple updates in development 
	public MMOUpdate liveupdate = new MMOUpdate ();
	public MMOUpdate indevupdate = new MMOUpdate ();
	public float initialSaleAmount;
	public float[] priceSensitivity = new float[3];
	public float addunits;
	public float adjustedsaledatatoday;
	public int platformtype;
	

	public void init(){
	}
}
