/*
 * Holds one game's shared state as a single static _main object reached through vars(), and
 * records money movements against it. init or reset builds a fresh default object and flags mobile
 * platforms, while setGlobs swaps in an existing one; vars returns null until one of these runs.
 * The expense and revenue methods change money on that shared object, not on the instance they are
 * called through. The typed variants also add the amount to that type's ledger list at index
 * day/336, so those lists must already hold an entry at that index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Rng = UnityEngine.Random;

public class _main : MonoBehaviour {
	public static bool wegood;
	public int saveslotnumber;
	public static bool TESTING;
	public bool mobile = false;

	/// <summary>
	/// Adjusts only the shared object's money and writes no ledger entry; a negative num raises
	/// money instead of lowering it.
	/// </summary>
	public void expense (float num){
		vars().money -= num;
	}
	public void revenue (float num){
		vars().money += num;
	}


  /// <summary>
  /// Types 1 to 9 add num to exp1 to exp9 at slot day/336. With day 700, integer division gives 2,
  /// so slot 2 is used. Any other type still lowers money but records nothing.
  /// </summary>
  public void expenseothertype (float num, int type){
    vars().money -= num;
    _main v = vars();
    // day/336 is already integer division, so FloorToInt only receives a whole number; days 0 to
    // 335 share index 0. Indexing a list shorter than the slot throws ArgumentOutOfRangeException
    // after money has already changed.
    int arrayplace = Mathf.FloorToInt(v.day/336);
    switch (type) {
    case 1: exp1[arrayplace] += num; break;
    case 2: exp2[arrayplace] += num; break;
    case 3: exp3[arrayplace] += num; break;
    case 4: exp4[arrayplace] += num; break;
    case 5: exp5[arrayplace] += num; break;
    case 6: exp6[arrayplace] += num; break;
    case 7: exp7[arrayplace] += num; break;
    case 8: exp8[arrayplace] += num; break;
		case 9: exp9[arrayplace] += num; break;
    }
  }
  public void revenueothertype (float num, int type){
		// Investor shares are percentages of 100; their cut of num is paid out once, as an
		// expense.
		float percentageowned = 0;
		// With no investors the cut is 0, but exp9 is still indexed at the current slot, so that
		// slot must exist.
		for (int i = 0; i < vars().investorpercentage.Count; i++) {
			percentageowned += vars().investorpercentage[i];
		}
		// With a combined share of 25 and num 200, exp9 gets 50 and the type's ledger gets 200,
		// so money grows by 150.
		vars().expenseothertype (num*(percentageowned/100),9);

    vars().money += num;
    _main v = vars();
    int arrayplace = Mathf.FloorToInt(v.day/336);
    // Type 9 has no revenue ledger, so only types 1 to 8 are recorded here; any other type changes
    // money only.
    switch (type) {
    case 1: rev1[arrayplace] += num; break;
    case 2: rev2[arrayplace] += num; break;
    case 3: rev3[arrayplace] += num; break;
    case 4: rev4[arrayplace] += num; break;
    case 5: rev5[arrayplace] += num; break;
    case 6: rev6[arrayplace] += num; break;
    case 7: rev7[arrayplace] += num; break;
    case 8: rev8[arrayplace] += num; break;
    }
  }


	/// <summary>
	/// Works like the two-argument form but takes no investor cut. The value of other is never
	/// read; it only selects this overload.
	/// </summary>
	public void revenueothertype (float num, int type, bool other){
		vars().money += num;
		_main v = vars();
		int arrayplace = Mathf.FloorToInt(v.day/336);
		switch (type) {
	  case 1: rev1[arrayplace] += num; break;
	  case 2: rev2[arrayplace] += num; break;
	  case 3: rev3[arrayplace] += num; break;
	  case 4: rev4[arrayplace] += num; break;
	  case 5: rev5[arrayplace] += num; break;
	  case 6: rev6[arrayplace] += num; break;
	  case 7: rev7[arrayplace] += num; break;
	  case 8: rev8[arrayplace] += num; break;
		}
	}

	/// <summary>
	/// Globals global.
	/// </summary>
	static _main instance = null;

	/// <summary>
	/// Discards the shared object and builds a new default one through init. Any reference obtained
	/// earlier from vars keeps pointing at the old object.
	/// </summary>
	public static void reset() {
		instance = null;
		init ();
	}

	void Start(){
		// 60 fps.
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// wegood becomes true whenever an object is built. mobile is set only on Android or iPhone
	/// players and keeps its default false everywhere else.
	/// </summary>
	public static void init()
	{
		instance = null;
		instance = new _main();
		wegood = true;
		if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer) {
			instance.mobile = true;
		}
	}

	/// <summary>
	/// Replaces the shared object with set, so later vars calls and every money method act on it.
	/// Passing null makes vars return null.
	/// </summary>
	public static void setGlobs(_main set) {
		instance = set;
	}

  public bool loadedgame;
  /// <summary>
  /// Returns whatever init, reset or setGlobs last stored, with no null check.
  /// </summary>
  public static _main vars() {
    return instance;
  }

	public string playername = "";
	public string studioname = "";
	public int maxplatforms = 3;


	public int day = 0;
	public float fans = 50f;
	public float money = 100f;

	public bool[] teamsunlocked = new bool[3]{true,true,true};
	public int[] onProjectNumbers = new int[30];

	public List<EmployeeData> EmployeeData = new List<EmployeeData>();
	public List<LocationData> Locations = new List<LocationData>();
	public List<float> quarterlyExpenses = new List<float>();
	public List<float> quarterlyRevenue = new List<float>();
	public List<float> quarterlyMoney = new List<float>();

	public bool[] unlockedPerks = new bool[100];

  public List<Project> completedGameEngines = new List<Project>();
  public List<Project> completedVideoGames = new List<Project>();
  public List<Project> completedHardware = new List<Project>();

  //special
  public List<PRService> PRServices = new List<PRService>();
  public int difficulty = 0;


  // SERVICES
  public int[] conventionsServices = new int[3];
  public float[] conventionsCost = new float[6]{35,20,10,1000,350,300};
  public int[] brandServices = new int[3];
  public float[] brandServicesCost = new float[6];
  public int[] fanServices = new int[3];
  public float[] fanServicesCost = new float[6]{3,5,12,8,15,25};




  public int[] hardwareServices = new int[3];
  public float[] hardwareCost = new float[6]{30,150,300,300,750,2000};
	public float[] promogamecost = new float[6]{30,150,300,300,750,2000};
	public float[] thirdpartyinvestmentcosts = new float[6]{0,100,250,500,1250,3000};

	// loans
	public bool[] loanOut = new bool[2];
	public float[] loanAmounts = new float[2]{500f,1500f};
	public float[] repayAmounts = new float[2]{600f,1750f};
	public int[] loanPaymentDay = new int[2];
	public int[] loanDueDate = new int[2];
	public float[] loanRemaining = new float[2];

  ///fans flow
  public int[] fansarray = new int[2400];
  public int[] fansarrayexta = new int[1200];
  public List<int> genresused = new List<int>();
  public List<int> whengenreused = new List<int>();

	public bool[] researchstatus = new bool[100];


	//investor
	public List<float> investorpercentage = new List<float>();
	public List<string> investorname = new List<string>();

  //offers
  public List<float> investorofferpercent = new List<float>();
  public List<float> investoroffercash = new List<float>();
  public List<int> investorofferends = new List<int>();
	public List<string> investoroffername = new List<string>();

	///// TREND STUFF /////
	public int trendingTheme = -1;
	public int trendingGenre = -1;
	public int trendingPlatform = -1;
	public int trendingRating = -1;

	public int[] endTrend = new int[4];
	public int[] startTrend = new int[4];
	/// <summary>
	/// Starts every entry at -1, the same starting value as the four trending fields above.
	/// </summary>
	public int[] trends = new int[4]{-1,-1,-1,-1};

  //yearly
  public List<float> exp1 = new List<float>();
  public List<float> exp2 = new List<float>();
  public List<float> exp3 = new List<float>();
  public List<float> exp4 = new List<float>();
  public List<float> exp5 = new List<float>();
  public List<float> exp6 = new List<float>();
  public List<float> exp7 = new List<float>();
  public List<float> exp8 = new List<float>();
	public List<float> exp9 = new List<float>(); //investors' cut

  public List<float> rev1 = new List<float>();
  public List<float> rev2 = new List<float>();
  public List<float> rev3 = new List<float>();
  public List<float> rev4 = new List<float>();
  public List<float> rev5 = new List<float>();
  public List<float> rev6 = new List<float>();
  public List<float> rev7 = new List<float>();
  public List<float> rev8 = new List<float>();

  public List<float> com1 = new List<float>();
  public List<float> com2 = new List<float>();
  public List<float> com3 = new List<float>();
  public List<float> com4 = new List<float>();
	public List<float> com5 = new List<float>();
  public List<float> com6 = new List<float>();
	public List<float> com7 = new List<float>();
  public List<float> me1 = new List<float>(); //our comparison

	//others
	public bool gameover = false;
	public int lastevent = 0;

}
