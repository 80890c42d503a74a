/*
 * Runs the sales simulation behind the on-screen sale boxes. OnEnable builds a box for each game
 * and each custom console in release status 1 or 2 from the shared _main state. addbox clones the
 * template, hands it the project and records it in spawned, and releasedSales walks spawned,
 * advancing each project in status 2 by one tick. Each project follows one of three paths
 * (ordinary game, MMO or custom hardware); in each, a prevRev of exactly zero turns the call into
 * a launch that sets startDate and seeds priceSensitivity, while later calls work out that tick's
 * revenue, units and costs and post them through globs. Games sold on a custom console also raise
 * that console's addunits, and checker, run every second, destroys the box of any project that has
 * reached status 3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class SaleBoxManager : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned by addbox; it must carry a GameSaleBoxHandler, because releasedSales and
	/// checker read that component from every entry in spawned.
	/// </summary>
	public GameObject template;

	/// <summary>
	/// Assigned in OnEnable from _main.vars(); the simulation reads day, difficulty and the
	/// hardware lists from it and posts all revenue and expenses through it.
	/// </summary>
	public _main globs;
	/// <summary>
	/// Set to whichever instance was most recently enabled.
	/// </summary>
	public static SaleBoxManager me;

	/// <summary>
	/// One entry per live box. releasedSales processes exactly these entries, so a project earns
	/// nothing unless it has a box here; checker removes an entry once its project reaches status
	/// 3.
	/// </summary>
	public List<GameObject> spawned = new List<GameObject>();

	/// <summary>
	/// OnEnable builds boxes only while both of these lists are empty.
	/// </summary>
	public List<int> games = new List<int>();
	public List<int> hardware = new List<int>();

	public GameObject gamereleasepanel;

	public GameObject gameadvertisepanel;

	public GameObject gamemainpanel;

	public GameObject gamesalegraph;

	public GameProfitChartManager GPCM;

	public List<Project> _games = new List<Project>();
	public List<Project> _mmo = new List<Project>();
	public List<Project> _hardware = new List<Project>();

	int[] statreqs = { 200, 400, 650, 900, 1250, 1600, 2050, 2500, 3000, 4000 };
	/// <summary>
	/// Indexed by TechLevel-1 as the divisor for techmod, so TechLevel must lie in 1–10 or the
	/// lookup throws.
	/// </summary>
	int[] techreqs = { 20, 50, 80, 130, 170, 235, 300, 400, 600, 850 };

	/// <summary>
	/// Advances every boxed project in release status 2 by one tick. The monthly costs are divided
	/// by 28, so a call stands for one day, and weeks are counted as day/7. Projects in any other
	/// status are skipped, and a project set to status 3 here keeps its box until checker next
	/// runs.
	/// </summary>
	public void releasedSales()
	{
		for (int i = 0; i < spawned.Count; i++)
		{
			// Ordinary games; an MMO game falls to the next branch, and a box whose project is not
			// a game and not an MMO takes the hardware path.
			if (spawned[i].GetComponent<GameSaleBoxHandler>().isgame==true && spawned[i].GetComponent<GameSaleBoxHandler>().temp.isMMO==false)
			{
				Project _proj = spawned[i].GetComponent<GameSaleBoxHandler>().temp;
				if (_proj.releasestatus == 2)
				{
					// prevRev doubles as the launch flag: zero means not yet launched. The launch
					// path clamps it to a positive value when cost is positive, so it runs only
					// once.
					if (_proj.prevRev==0)
					{
						_proj.prevRev=0;
						float grade =0;
						float tempgrade =0;
						float techmod =0;
						//calculate the review grades
						for (int j = 0;j < _proj.reviewScores.Length;j++)
						{
							grade+=_proj.reviewScores[j];
						}
						// The sum is always divided by 6, whatever the array length, and the
						// result is raised to a random floor of 2.2–3.35. Example: scores
						// 5,6,7,5,6,7 give 36/6 = 6.0.
						grade/=6;
						grade = Mathf.Max(grade,Random.Range(2.2f,3.35f));
						
						
						// Maps the average review into a random base by band; a grade of 6.0 falls
						// under 6.5, so tempgrade is drawn from 22–29.5.
						tempgrade =0;
						if (grade<1.5f)
						{
							tempgrade = Random.Range(2f,6f);
						}
						else
							if (grade<3.5f)
							{
								tempgrade = Random.Range(4f,13f);
							}
							else
								if (grade<4.5f)
								{
									tempgrade = Random.Range(12f,18f);
								}
								else
									if (grade<5.5f)
									{
										tempgrade = Random.Range(16f,22f);
									}
									else
										if (grade<6.5f)
										{
											tempgrade = Random.Range(22f,29.5f);
										}
										else
											if (grade<7.5f)
											{
												tempgrade = Random.Range(30f,41f);
											}
											else
												if (grade<8.25f)
												{
													tempgrade = Random.Range(39f,51f);
												}
												else
													if (grade<9.15f)
													{
														tempgrade = Random.Range(50f,75f);
													}
													else
													{
														tempgrade = Random.Range(80f,200f);
													}
						
						
						
						// Shrinks the base to a fraction: for example 25 × 0.4 = 10, then /100 =
						// 0.1.
						tempgrade*=Random.Range(0.30f,0.55f);
						tempgrade/=100;
						
						// The share of the tech target reached, capped at 1: TechLevel 3 needs 80
						// points, so 40 generated points give 0.5. A random floor of 0.26–0.425
						// then applies.
						techmod = Mathf.Min(1,(float)_proj.generatedPoints[0]/techreqs[_proj.TechLevel-1]);
						
						techmod = Mathf.Max(Random.Range(0.26f,0.425f),techmod);
						
						//setup the prices
						for (int j = 0;j < 3;j++)
						{
							// A negative platform id marks an empty slot; up to three platforms
							// are handled, and slot 0 counts as the main one.
							if (_proj.platforms[j]>=0)
							{
								
								
								
								//price sensitivity per platform:
								float tempsense=0;
								
								if (_proj.adsliders[0]>0)
								{
									tempsense+= _proj.adsliders[0]*Random.Range(0.015f,0.028f);
								}
								if (_proj.adsliders[1]>0)
								{
									tempsense+= _proj.adsliders[1]*Random.Range(0.026f,0.0475f);
								}
								if (_proj.adsliders[2]>0)
								{
									tempsense+= _proj.adsliders[2]*Random.Range(0.03f,0.0595f);
								}
								
								// Ad spend weighs more for better games: at grade 6 the factor is
								// (36+15)/100 = 0.51. The two lowest difficulty values then add a
								// flat bonus.
								tempsense*=((grade*grade)+15)/100;
								
								
								if (globs.difficulty==0)
								{
									tempsense+=0.09f;
								}
								
								if (globs.difficulty==1)
								{
									tempsense+=0.05f;
								}
								
								// This adds to whatever priceSensitivity already holds rather than
								// replacing it, then scales by techmod and the review fraction.
								_proj.priceSensitivity[j]+=tempsense;
								_proj.priceSensitivity[j]= _proj.priceSensitivity[j]*techmod;
								_proj.priceSensitivity[j]= _proj.priceSensitivity[j]*(tempgrade*Random.Range(0.9f,1f));
								
								float eighteenmonthmod =0;
								
								// Fan bonus across up to two genres: each genre's fans on this
								// platform type are divided by 750000 and capped at 2, so the sum
								// times 0.115 adds at most 0.46. Custom consoles store
								// platformtype one higher than the fan table expects, hence the
								// -1.
								for (int k =0;k<2;k++)
								{
									if (_proj.genres[k] >=0)
									{
										if (globs.completedHardware[_proj.platforms[j]].iscustom)
										{
											eighteenmonthmod+=Mathf.Min(2,fanManager.me.getFansFrom(_proj.genres[k],_proj.esrbRating,globs.completedHardware[_proj.platforms[j]].platformtype-1)/750000f);
										}else
										{
											eighteenmonthmod+= Mathf.Min(2,fanManager.me.getFansFrom(_proj.genres[k],_proj.esrbRating,globs.completedHardware[_proj.platforms[j]].platformtype)/750000f);
										}
									}
								}
								
								eighteenmonthmod*=0.115f;
								
								_proj.priceSensitivity[j]+=eighteenmonthmod;
								_proj.priceSensitivity[j]= _proj.priceSensitivity[j]/4.9f;
								
								//prolific modifier
								float prolificmod =0;
								// Early-game boost for days before 2500: day 1000 gives 1500/2500
								// + 2 = 2.6, day 0 gives 3, and from day 2500 on no multiplier
								// applies.
								if (globs.day < 2500)
								{
									prolificmod = Mathf.Abs(globs.day - 2500);
									prolificmod /=2500;
									prolificmod+=2;
									_proj.priceSensitivity[j]*=prolificmod;
								}
								
								if (globs.difficulty==0)
								{
									_proj.priceSensitivity[j]*=1.25f;
								}
								else
									if (globs.difficulty==1)
									{
										_proj.priceSensitivity[j]*=1.14f;
									}
							}
						}
						
						for (int j =0;j<3;j++)
						{
							if (_proj.platforms[j]>=0)
							{
								if (globs.completedHardware[_proj.platforms[j]].iscustom)
								{
									// Custom consoles supply their cumulative sales for the year
									// they are in, found from 336-day years and capped at index
									// 49. Example: a console started on day 700 and seen on day
									// 1500 reads salesdata[2].
									float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].salesdata[Mathf.Min(49,Mathf.FloorToInt((globs.day - globs.completedHardware[_proj.platforms[j]].startDate)/336))];
									// Secondary platforms earn only 25–35% of the main platform's
									// figure.
									if (j!=0)
									{
										temprev*=Random.Range(0.25f,0.35f);
									}
									_proj.prevRev+=temprev;
									
									// Adds this platform's share of the revenue as console units.
									globs.completedHardware[_proj.platforms[j]].addunits+=(temprev/14.5f);
									
								}else
								{
									// Non-custom hardware supplies its own adjusted sales figure
									// for today in place of the yearly table.
									float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].adjustedsaledatatoday;
									if (j!=0)
									{
										temprev*=Random.Range(0.25f,0.35f);
									}
									_proj.prevRev+=temprev;
								}
							}
						}
						
						// Publisher backing forces the cheap price range and takes 17% off. The
						// cheap factor below then also applies, so backed games keep 0.83 × 0.498
						// of the figure.
						if (_proj.isBackedByPublisher==true)
						{
							_proj.priceRange=0;
							_proj.prevRev *=0.83f;
						}
						
						if (_proj.priceRange==0)
						{
							_proj.prevRev *=0.498f;
						}
						if (_proj.priceRange==1)
						{
							_proj.prevRev *=0.88f;
						}
						if (_proj.priceRange==2)
						{
							_proj.prevRev *=1.15f;
						}
						
						
						// Clamps launch revenue: a floor of 0.25, then at most cost × (14.5–21)/35
						// and at least cost/33 × 0.3. With cost 1000 that range is about 9.09 to
						// 414–600.
						if (_proj.prevRev<=0.25)
						{
							_proj.prevRev =0.25f;    
						}
						
						float tempmaxmonthlysales = _proj.cost*Random.Range(14.5f,21f);
						tempmaxmonthlysales/=35;
						
						
						_proj.prevRev = Mathf.Min ( _proj.prevRev, tempmaxmonthlysales);
						_proj.prevRev = Mathf.Max ( _proj.prevRev, _proj.cost/33f*0.3f);
						
						// startDate is set before the week is worked out, so curweek below is
						// always 0 and the launch income lands in the first entry.
						_proj.startDate= globs.day;
						
						
						
						// The scaled value is both paid out and kept as prevRev; later ticks reset
						// prevRev before recomputing it, so the 2.5 affects only launch day.
						_proj.prevRev*=2.5f;
						
						
						
						//give money to game player
						globs.revenueothertype(_proj.prevRev,1);
						//display it as a transaction in their week
						int curweek = Mathf.FloorToInt((globs.day - _proj.startDate)/7);  
						
						_proj.income.Add(0);
						_proj.income[curweek]+=_proj.prevRev;
					}
					else
					{
						//normal updates, minus platform modifications
						//subtract based on ad usage
						float platformmod =0;
						
						if (_proj.adsliders[0]>0)
						{
							platformmod+=_proj.adsliders[0]*0.002f;
						}
						if (_proj.adsliders[1]>0)
						{
							platformmod+=_proj.adsliders[1]*0.0033f;
						}
						if (_proj.adsliders[2]>0)
						{
							platformmod+=_proj.adsliders[2]*0.0046f;
						}
						
						// Scales ad support down by the first review score out of 10: a score of 7
						// keeps 70%.
						platformmod = Mathf.Min(platformmod, platformmod*(_proj.reviewScores[0]/10));
						
						// Base daily decay of 1.5–3.5%. Ads and trends push curmod back toward 1
						// or above, and reviews under 3.5 subtract a further 0.005.
						float curmod = Random.Range(0.965f,0.985f);
						
						//game/theme trends add 
						
						
						if (_proj.genres[0] == globs.trends[0] || _proj.genres[1] == globs.trends[0])
						{
							platformmod +=0.00375f;
						}
						
						if (_proj.themes[0] == globs.trends[1] || _proj.themes[1] == globs.trends[1])
						{
							platformmod+=0.00375f;
						}
						
						
						float avgreviewscore = (_proj.reviewScores[0]+_proj.reviewScores[1]+_proj.reviewScores[2]+_proj.reviewScores[3]+_proj.reviewScores[4]+_proj.reviewScores[5])/6;
						
						if (avgreviewscore<3.5f)
						{
							platformmod -=0.005f;
						}
						
						
						//four weeks
						curmod+=platformmod;
						
						if (avgreviewscore<4f)
						{
							curmod*=Random.Range(0.978f,0.995f);
						}
						
						
						// These age steps stack: past 64 days all three multiply in, and very low
						// (<4) or very high (>8.5) average reviews take an extra 0.5–1.2% each
						// time.
						if (globs.day - _proj.startDate >= 28)
						{
							
							curmod*=Random.Range(0.9325f,0.98f);
							
							if (avgreviewscore<4f)
							{
								curmod *= Random.Range(0.988f,0.995f);
							}else
								if (avgreviewscore>8.5f)
								{
									curmod *= Random.Range(0.988f,0.995f); 
								}
						}
						
						//eight weeks
						if (globs.day - _proj.startDate >= 56 )
						{     
							
							curmod*=Random.Range(0.85f,0.99f);
							if (avgreviewscore<4f)
							{
								curmod *= Random.Range(0.988f,0.995f);
							}else
								if (avgreviewscore>8.5f)
								{
									curmod *= Random.Range(0.988f,0.995f); 
								}
						}
						
						//nine weeks
						if (globs.day - _proj.startDate >= 64)
						{
							
							curmod*=Random.Range(0.9935f,0.998f);
							if (avgreviewscore<4f)
							{
								curmod *= Random.Range(0.988f,0.995f);
							}else
								if (avgreviewscore>8.5f)
								{
									curmod *= Random.Range(0.988f,0.995f); 
								}
						}
						
						// prevRev is rebuilt from zero below, so it always holds only today's
						// revenue.
						_proj.prevRev = 0;//reset the prev rev
						
						// Seasonal bumps based on the day within a 336-day year: the last seven
						// days (329–335) add 0.035, and after year 20 and year 30 two short
						// windows add smaller amounts.
						if (globs.day%336 > 328)
						{
							curmod += 0.035f;
						}
						
						if (globs.day>336*20 && globs.day%336 >= 180 && globs.day%336 <186)
						{
							curmod += 0.02f;
						}
						
						//E3
						if (globs.day>336*30 && globs.day%336 >= 263 && globs.day%336 <268)
						{
							curmod += 0.013f;
						}
						
						
						
						for (int j =0;j<3;j++)
						{
							if (_proj.platforms[j] >=0)
							{
								
								if (globs.completedHardware[_proj.platforms[j]].iscustom)
								{
									// Sensitivity is multiplied by curmod for good, so the decay
									// compounds day after day; revenue is then derived exactly as
									// at launch, without the launch multipliers.
									_proj.priceSensitivity[j]= _proj.priceSensitivity[j]*curmod;
									float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].salesdata[Mathf.Min(49,Mathf.FloorToInt((globs.day - globs.completedHardware[_proj.platforms[j]].startDate)/336))];
									
									
									if (j!=0)
									{
										temprev*=Random.Range(0.25f,0.35f);
									}
									_proj.prevRev+=temprev;
									
									globs.completedHardware[_proj.platforms[j]].addunits+=(temprev/14.5f);
								}else
								{
									_proj.priceSensitivity[j]= _proj.priceSensitivity[j]*curmod;
									float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].adjustedsaledatatoday;
									if (j!=0)
									{
										temprev*=Random.Range(0.25f,0.35f);
									}
									_proj.prevRev+=temprev;
								}
							}
						}
						
						
						// Fans gained equal today's revenue divided by this rate, so cheaper games
						// win more fans: prevRev 0.6 gives floor(4.8) = 4 fans at the normal price
						// and 20 at the cheap price. Both genres credit fans on the main
						// platform's type.
						float backedmod = 0.125f;
						
						if (_proj.priceRange==0)
						{
							backedmod = 0.03f;
						}
						else
							if (_proj.priceRange == 2)
							{
								backedmod = 0.3f;
							}
						
						
						if (_proj.genres[0] >=0)
						{
							if (globs.completedHardware[_proj.platforms[0]].iscustom)
							{
								fanManager.me.addFans(_proj.genres[0],_proj.esrbRating,(globs.completedHardware[_proj.platforms[0]].platformtype -1),Mathf.FloorToInt(_proj.prevRev/backedmod));
							}else
							{
								fanManager.me.addFans(_proj.genres[0],_proj.esrbRating,(globs.completedHardware[_proj.platforms[0]].platformtype),Mathf.FloorToInt(_proj.prevRev/backedmod));
							}
						}
						
						if (_proj.genres[1]>=0)
						{
							if (globs.completedHardware[_proj.platforms[0]].iscustom)
							{
								
								fanManager.me.addFans(_proj.genres[1],_proj.esrbRating,(globs.completedHardware[_proj.platforms[0]].platformtype -1),Mathf.FloorToInt(_proj.prevRev/backedmod));
							}else
							{
								fanManager.me.addFans(_proj.genres[1],_proj.esrbRating,(globs.completedHardware[_proj.platforms[0]].platformtype),Mathf.FloorToInt(_proj.prevRev/backedmod));
							}
						}
						
						
						// Week index since launch. The lists grow by at most one entry per call,
						// which keeps them in step as long as the method runs at least once a
						// week.
						int curweek = Mathf.FloorToInt((globs.day - _proj.startDate)/7);  
						
						if (_proj.income.Count < curweek+1)
						{
							_proj.income.Add(0);
							_proj.expense.Add(0);
							
						}
						_proj.income[curweek]+=_proj.prevRev;
						
						globs.revenueothertype(_proj.prevRev,1);
						
						
						// Revenue that has decayed to almost nothing ends the sale; status 3 makes
						// checker remove the box.
						if (_proj.prevRev <=0.0001f)
						{
							_proj.endDate = globs.day;
							_proj.releasestatus =3;
						}
						
						
					}
				}
				
			}else
				if (spawned[i].GetComponent<GameSaleBoxHandler>().temp.isMMO==true)
				{
					
					
					// MMO path: launch sets a low per-platform sensitivity from reviews alone, and
					// later ticks decay it slowly, boost it for released DLC and charge running
					// costs.
					Project _proj = spawned[i].GetComponent<GameSaleBoxHandler>().temp;
					if (_proj.releasestatus == 2)
					{
						
						// If every platform slot is empty or the sales data is zero, prevRev stays
						// 0 and this launch path runs again on the next call.
						if (_proj.prevRev==0)
						{
							
							float grade =0;
							float tempgrade =0;
							float techmod =0;
							//calculate the review grades
							for (int j = 0;j < _proj.reviewScores.Length;j++)
							{
								grade+=_proj.reviewScores[j];
							}
							grade/=6;
							
							tempgrade = grade*grade;
							
							
							tempgrade/=100;
							
							techmod = Mathf.Min(1,(float)_proj.generatedPoints[0]/techreqs[_proj.TechLevel-1]);
							
							//setup the prices
							for (int j = 0;j < 3;j++)
							{
								if (_proj.platforms[j]>=0)
								{
									// Sensitivity is overwritten here, not added to. Grade 6 gives
									// about 0.00006 + 6/2050 ≈ 0.00299, then ×0.75 for being under
									// 7; the under-5 and under-3 cuts multiply on top of each
									// other.
									_proj.priceSensitivity[j] = Random.Range(0.00004f,0.00007f)+ grade/2050;
									
									if (grade<7)
									{
										_proj.priceSensitivity[j] *= 0.75f;
									}
									
									if (grade<5)
									{
										_proj.priceSensitivity[j] *= 0.65f;
									}
									
									if (grade<3)
									{
										_proj.priceSensitivity[j] *= 0.25f;
									}
									
									if (grade > 7 && grade < 9)
									{
										_proj.priceSensitivity[j] *= 0.85f;
									}
									//price sensitivity per platform:
									float tempsense=0;
									
									if (_proj.adsliders[0]>0)
									{
										tempsense+= _proj.adsliders[0]*0.00035f;
									}
									if (_proj.adsliders[1]>0)
									{
										tempsense+= _proj.adsliders[1]*0.0006f;
									}
									if (_proj.adsliders[2]>0)
									{
										tempsense+= _proj.adsliders[2]*0.00085f;
									}
									
									
									tempsense ++;
									
									if (globs.difficulty==0)
									{
										_proj.priceSensitivity[j]*=1.7f;
									}
									
									if (globs.difficulty==1)
									{
										_proj.priceSensitivity[j]*=1.35f;
									}
								}
							}
							
							for (int j =0;j<3;j++)
							{
								if (_proj.platforms[j]>=0)
								{
									if (globs.completedHardware[_proj.platforms[j]].iscustom)
									{
										float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].salesdata[Mathf.Min(49,Mathf.FloorToInt((globs.day - globs.completedHardware[_proj.platforms[j]].startDate)/336))];
										if (j!=0)
										{
											temprev*=Random.Range(0.25f,0.35f);
										}
										_proj.prevRev+=temprev;
										
										globs.completedHardware[_proj.platforms[j]].addunits+=(temprev/14.5f);
										
									}else
									{
										float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].adjustedsaledatatoday;
										if (j!=0)
										{
											temprev*=Random.Range(0.25f,0.35f);
										}
										_proj.prevRev+=temprev;
									}
								}
							}
							
							// The launch sensitivities are stored so each later DLC can add a
							// fixed share of them back.
							_proj.othervalues[3] = _proj.priceSensitivity[0];
							_proj.othervalues[4] = _proj.priceSensitivity[1];
							_proj.othervalues[5] = _proj.priceSensitivity[2];
							
							_proj.startDate= globs.day;
							
							
							// The player receives 2.5× the launch revenue and week 0 records the
							// same, but prevRev itself keeps the unscaled value.
							globs.revenueothertype(_proj.prevRev*2.5f,1);
							//display it as a transaction in their week
							int curweek = Mathf.FloorToInt((globs.day - _proj.startDate)/7);  
							
							_proj.income.Add(0);
							// Week 0 records the 2.5 times prevRev the player is paid.
							_proj.income[curweek]+=(_proj.prevRev*2.5f);
							_proj.expense.Add(0);
							
						}
						else
						{
							// Handles one newly released DLC per call, adding 20%, 17% and 14% of
							// the stored launch sensitivity to platforms 0–2.
							if (_proj.currentDLCReleased >_proj.currentDLCInProgress)
							{
								_proj.currentDLCInProgress++;
								
								_proj.priceSensitivity[0] +=_proj.othervalues[3]*0.2f;
								_proj.priceSensitivity[1] +=_proj.othervalues[4]*0.17f;
								_proj.priceSensitivity[2] +=_proj.othervalues[5]*0.14f;
							}
							
							// Monthly running cost indexed by thirdpartyinvestment, so that value
							// must be 0–5.
							float[] dlccosts = {50f,100f,200f,500f,1000f,1500f};
							
							float platformmod =0;
							
							if (_proj.adsliders[0]>0)
							{
								platformmod+=_proj.adsliders[0]*0.00012f;
							}
							if (_proj.adsliders[1]>0)
							{
								platformmod+=_proj.adsliders[1]*0.0001675f;
							}
							if (_proj.adsliders[2]>0)
							{
								platformmod+=_proj.adsliders[2]*0.000265f;
							}
							
							//normal updates, minus platform modifications
							//subtract based on ad usage
							float curmod = Random.Range(0.9994f,0.99997f);
							
							
							// Grace boost after launch and after DLC: the window runs 25 days per
							// released DLC. Two DLCs and 10 days since start give 10 - 50 = -40,
							// and subtracting min(0, -40 × 0.000035) adds 0.0014. Once the window
							// has passed, this adds nothing.
							platformmod -= Mathf.Min(0,(globs.day - (_proj.startDate +Mathf.Max(0,_proj.currentDLCReleased*25)))  *0.000035f);
							
							
							
							curmod+=platformmod;
							
							
							// Age-based decay bands: a 450-day-old MMO falls in the under-600 band
							// (×0.99962), and past 1000 days decay speeds up to ×0.992.
							if (globs.day - _proj.startDate < 200)
							{
								curmod*=0.9997f;
							}else
								if (globs.day - _proj.startDate < 400)
								{
									curmod*=0.99972f;
								}else
									if (globs.day - _proj.startDate < 600)
									{
										curmod*=0.99962f;
									}else
										if (globs.day - _proj.startDate < 800)
										{
											curmod*=0.99941f;
										}else
											if (globs.day - _proj.startDate < 1000)
											{
												curmod*=0.995f;
											}else
											{
												curmod*=0.992f;
											}
							
							// Caps daily growth at 1%, so ads and the DLC grace window cannot
							// compound the figure without limit.
							if (curmod > 1.01f)
							{
								curmod = 1.01f;
							}
							
							_proj.prevRev = 0;//reset the prev rev
							
							
							
							for (int j =0;j<3;j++)
							{
								
								if (_proj.platforms[j] >=0)
								{
									if (globs.completedHardware[_proj.platforms[j]].iscustom)
									{
										_proj.priceSensitivity[j]= _proj.priceSensitivity[j]*curmod;
										float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].salesdata[Mathf.Min(49,Mathf.FloorToInt((globs.day - globs.completedHardware[_proj.platforms[j]].startDate)/336))];
										
										
										if (j!=0)
										{
											temprev*=Random.Range(0.25f,0.35f);
										}
										_proj.prevRev+=temprev;
									}else
									{
										_proj.priceSensitivity[j]= _proj.priceSensitivity[j]*curmod;
										float temprev = _proj.priceSensitivity[j]*globs.completedHardware[_proj.platforms[j]].adjustedsaledatatoday;
										
										if (j!=0)
										{
											temprev*=Random.Range(0.25f,0.35f);
										}
										_proj.prevRev+=temprev;
										
										
									}
								}
								
							}
							
							
							//gather the costs of all the extra stuff for the game
							
							//advertisement costs
							float adsubtractcosts =0;
							
							// Ad running costs per channel: level 1 uses hardwareCost[j], and
							// levels 2–4 use hardwareCost[j+3] at 33%, 66% and 100%. Example:
							// slider 1 at level 3 costs hardwareCost[4] × 0.66. Other levels add
							// nothing.
							for (int j =0;j<_proj.adsliders.Length;j++)
							{
								if (_proj.adsliders[j] >0)
								{
									switch(_proj.adsliders[j])
									{
									case (1):
										adsubtractcosts += globs.hardwareCost[j];
										break;
									case (2):
										adsubtractcosts += globs.hardwareCost[j+3]*0.33f;
										break;
									case (3):
										adsubtractcosts += globs.hardwareCost[j+3]*0.66f;
										break;
									case (4):
										adsubtractcosts += globs.hardwareCost[j+3];
										break;
									}
								}
							}
							
							
							adsubtractcosts += dlccosts[_proj.thirdpartyinvestment];
							
							
							//weekly sales added based on mmo revenue section
							
							float addmod =0;
							
							//ad mods
							addmod+=_proj.adsliders[0]*0.215f;
							addmod+=_proj.adsliders[1]*0.44f;
							addmod+=_proj.adsliders[2]*0.75f;
							
							//invest mods
							switch(_proj.thirdpartyinvestment)
							{
							case(1):
								
								addmod+=0.58f;
								break;
							case(2):
								
								addmod+=1.25f;
								break;
							case(3):
								
								addmod+=2.5f;
								break;
							case(4):
								
								addmod+=4.05f;
								break;
							case(5):
								
								addmod+=8.4f;
								break;
							}
							
							
							// Both the ad and DLC costs are monthly, so one 28th is charged per
							// tick.
							adsubtractcosts/=28f;//convert monthly costs to daily ones
							
							
							
							int curweek = Mathf.FloorToInt((globs.day - _proj.startDate)/7);  
							
							if (_proj.income.Count < curweek+1)
							{
								_proj.income.Add(0);
								_proj.expense.Add(0);
							}
							
							_proj.income[curweek]+=_proj.prevRev;
							
							globs.revenueothertype(_proj.prevRev,1);
							_proj.expense[curweek]+=adsubtractcosts;
							globs.expenseothertype(adsubtractcosts,7);
							// Cost is also logged by year (day/336) and month within the year
							// (day/28 % 12); day 700 lands in year 2, month 25 % 12 = 1.
							globs.PRServices[globs.day/336].games[globs.day/28%12] += adsubtractcosts;
						}
					}
				}else
				{
					// Custom hardware path. Tables are indexed by TechLevel-1: per-year unit caps,
					// launch sales and a revenue multiplier.
					int[] maxsalesper = {200,400,700,1350,1900,2600,3200,4800,6500,9000};
					int[] initialsales = {115,320,730,1330,2000,2500,3650,4350,6200,7000};
					float[] revper = {1,1,1,1.25f,1.5f,3f,5f,7.5f,8f,10.5f};
					
					Project _proj = spawned[i].GetComponent<GameSaleBoxHandler>().temp;
					
					// Only handhelds get a different unit cap; PC and all other types keep the
					// defaults.
					switch (_proj.platformtype)
					{	
					case(1):
						//PC
						maxsalesper = new int[]{200,400,700,1350,1900,2600,3200,4800,6500,9000};
						break;
					case(3):
						// Handheld
						maxsalesper = new int[]{160,400,900,2000,2800,4000,7000,10000, 15000,21000}; 
						break;
					}
					
					if (_proj.releasestatus==2)
					{
						
						if (_proj.prevRev==0)
						{
							
							//master price sensivity
							switch(_proj.platformtype)
							{
							case(2):
								//con
								
								print("con in 2");
								// Rows of the static table are tech levels, with column groups 0–2
								// for consoles, 3–5 for handhelds and 6–8 for mobile; a PC (type
								// 1) keeps whatever priceSensitivity it already held.
								_proj.priceSensitivity[0] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),0];
								_proj.priceSensitivity[1] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),1];
								_proj.priceSensitivity[2] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),2];
								
								break;
							case(3):
								//handheld
								
								_proj.priceSensitivity[0] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),3];
								_proj.priceSensitivity[1] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),4];
								_proj.priceSensitivity[2] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),5];
								
								
								print("hand in 3");
								
								break;
							case(4):
								
								
								print("mobile in 4");
								//mobile
								_proj.priceSensitivity[0] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),6];
								_proj.priceSensitivity[1] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),7];
								_proj.priceSensitivity[2] = staticglobs.pricesenscustoms[(_proj.TechLevel-1),8];
								
								break;
							}
							
							//make money on the release month
							_proj.startDate = globs.day;
							// Launch base revenue: TechLevel 3 gives 730/700 ≈ 1.043, which a PC
							// raises to about 1.564. The hardware path never reassigns prevRev
							// after this, so later ticks keep scaling this fixed value.
							_proj.prevRev = initialsales[_proj.TechLevel-1]/700f;
							
							if (_proj.platformtype ==1)
							{
								_proj.prevRev*=1.5f;
							}
							if (_proj.platformtype ==4)
							{
								_proj.prevRev*=0.85f;
							}
							
							
							//count the tested games next
							for (int i2 =0; i2 < globs.completedHardware.Count;i2++)
							{
								// Marks the new console as publisher-backed when another released
								// custom console with the same tech level started no more than
								// 1680 days (7×240) earlier; backing later halves daily revenue.
								if (globs.completedHardware[i2].iscustom == true 
								    && globs.completedHardware[i2].releasestatus == 2
								    && globs.completedHardware[i2].TechLevel ==_proj.TechLevel//console and game at the same level to start
								    && _proj.startDate-globs.completedHardware[i2].startDate <=7*240
								    && _proj.UID!=globs.completedHardware[i2].UID)
								{
									_proj.isBackedByPublisher = true;
								}
							}
							
							
							//bonus sales from marketing!
							float addmod =0;
							
							//ad mods
							addmod+=_proj.adsliders[0]*0.215f;
							addmod+=_proj.adsliders[1]*0.44f;
							addmod+=_proj.adsliders[2]*0.75f;
							
							//invest mods
							switch(_proj.thirdpartyinvestment)
							{
							case(1):
								
								addmod+=0.32f;
								break;
							case(2):
								
								addmod+=0.55f;
								break;
							case(3):
								
								addmod+=0.8f;
								break;
							case(4):
								
								addmod+=1.4f;
								break;
							case(5):
								
								addmod+=2.235f;
								break;
							}
							
							float pricemod = 0;
							//price mods/ and other modifier mods~!
							
							
							switch(_proj.priceRange)
							{
							case(0):
								//cheap
								pricemod = _proj.prevRev*0.95f;
								
								_proj.addunits+=((_proj.prevRev*1.35f)*((addmod+1)*0.95f));
								
								break;
							case(1):
								//normal
								pricemod = _proj.prevRev*1.35f;
								
								_proj.addunits+=((_proj.prevRev*0.9f)*((addmod+1)*0.95f));
								
								break;
							case(2):
								//expensive
								pricemod = _proj.prevRev*1.8f;
								
								_proj.addunits+=((_proj.prevRev*0.45f)*((addmod+1)*0.95f));
								
								break;
							}
							
							
							// Launch units: TechLevel 3 PC at the normal price with no ads or
							// investment adds 1.564 × 0.9 × 0.95 ≈ 1.337, and ×45 gives about
							// 60.2. Any value already in addunits is scaled too.
							_proj.addunits*=45;
							
							
							// Only whole units move into salesdata, capped at twice the tech
							// level's yearly maximum; the fraction stays in addunits for the next
							// tick.
							int ultemp =Mathf.FloorToInt(_proj.addunits);
							_proj.salesdata[Mathf.FloorToInt( (globs.day - _proj.startDate)/336)]= Mathf.Min(maxsalesper[_proj.TechLevel-1]*2, _proj.salesdata[Mathf.FloorToInt( (globs.day - _proj.startDate)/336)]+ultemp);
							_proj.addunits= _proj.addunits - ultemp;
							
							
							
							
							
							
							//multiple by mod first
							pricemod*=addmod+1;
							
							
							// Launch revenue is the price-range share of prevRev times (1 + ad and
							// investment bonus), paid at 2.5× under category 5; at the normal
							// price without bonuses 1.564 × 1.35 × 2.5 ≈ 5.28.
							globs.revenueothertype(pricemod*2.5f,5);
							//display it as a transaction in their week
							int curweek = Mathf.FloorToInt((globs.day - _proj.startDate)/7);  
							
							_proj.income.Add(0);
							_proj.income[curweek]+=(pricemod*2.5f);
							if (_proj.expense.Count ==0)
							{
								_proj.expense.Add(0);
							}
						}else
						{
							
							// salesdata holds running totals, so on each 336-day anniversary the
							// previous year's total is copied forward as the new year's starting
							// point.
							if ((globs.day - _proj.startDate)%336==0)
							{
								_proj.salesdata[Mathf.FloorToInt((globs.day - _proj.startDate)/336)] = _proj.salesdata[(Mathf.FloorToInt((globs.day - _proj.startDate)/336))-1];
							}
							
							
							//gather the costs of all the extra stuff for the game
							
							//advertisement costs
							float adsubtractcosts =0;
							
							for (int j =0;j<_proj.adsliders.Length;j++)
							{
								if (_proj.adsliders[j] >0)
								{
									switch(_proj.adsliders[j])
									{
									case (1):
										adsubtractcosts += globs.hardwareCost[j];
										break;
									case (2):
										adsubtractcosts += globs.hardwareCost[j+3]*0.33f;
										break;
									case (3):
										adsubtractcosts += globs.hardwareCost[j+3]*0.66f;
										break;
									case (4):
										adsubtractcosts += globs.hardwareCost[j+3];
										break;
									}
								}
							}
							
							// Investment level 0 costs nothing; higher levels index the shared
							// monthly cost table.
							if (_proj.thirdpartyinvestment >0)
							{
								adsubtractcosts += globs.thirdpartyinvestmentcosts[_proj.thirdpartyinvestment];
							}
							
							
							// Baseline daily units: TechLevel 3 (cap 700) adds about 0.467. The
							// first 400 days double that, and days 400–649 add a further 0.28.
							_proj.addunits +=maxsalesper[_proj.TechLevel-1]/1500f;
							
							
							
							if (globs.day - _proj.startDate <400)
							{
								//first 2 month boost
								_proj.addunits +=maxsalesper[_proj.TechLevel-1]/1500f;
							}else
								if (globs.day - _proj.startDate <650)
								{
									//below 3 months slight boost
									_proj.addunits +=maxsalesper[_proj.TechLevel-1]/2500f;
								}
							
							
							float timeenduproddayfactor = Mathf.Abs(globs.day - _proj.startDate - 2052);
							
							timeenduproddayfactor *=1.5f;
							
							timeenduproddayfactor +=1;
							
							
							
							float tempyear = Mathf.FloorToInt( (globs.day - _proj.startDate)/336);
							
							float multitemp = 1;
							
							// Yearly multiplier for the price-driven unit term: years 0 and 2 keep
							// 1, and from year 7 the value turns negative, so that term removes
							// units.
							switch((int)tempyear)
							{
							case(1):
								multitemp =1.2f;
								break;
							case(3):
								multitemp =0.95f;
								break;
							case(4):
								multitemp =0.9f;
								break;
							case(5):
								multitemp =0.85f;
								break;
							case(6):
								multitemp =0.15f;
								break;
							case(7):
								multitemp =-0.15f;
								break;
							case(8):
								multitemp =-0.45f;
								break;
							case(9):
								multitemp =-0.96f;
								break;
							case(10):
								multitemp =-1.3f;
								break;
							}
							
							
							
							//weekly sales added based on mmo revenue section
							
							float addmod =0;
							
							//ad mods
							addmod+=_proj.adsliders[0]*0.0715f;
							addmod+=_proj.adsliders[1]*0.144f;
							addmod+=_proj.adsliders[2]*0.375f;
							
							//invest mods
							switch(_proj.thirdpartyinvestment)
							{
							case(1):
								
								addmod+=1.125f;
								break;
							case(2):
								
								addmod+=1.3f;
								break;
							case(3):
								
								addmod+=1.53f;
								break;
							case(4):
								
								addmod+=1.89f;
								break;
							case(5):
								
								addmod+=2.235f;
								break;
							}
							
							float newgiven =0;
							
							
							//price mods/ and other modifier mods~!
							
							
							switch(_proj.priceRange)
							{
							// The unit term caps prevRev at 2.55, 1.55 or 0.75 by price range. At
							// the normal price prevRev 1.564 gives 1.55 × 0.75 × 0.85 ≈ 0.988
							// times multitemp. The age decline then subtracts prevRev × 0.185 per
							// 336 days of age: about 0.579 at 672 days.
							case(0):
								//cheap
								newgiven = _proj.prevRev*0.95f;
								
								_proj.addunits+=((Mathf.Min(2.55f,_proj.prevRev)*0.75f)*((addmod+1)*0.85f))  *multitemp;
								
								break;
							case(1):
								//normal
								newgiven = _proj.prevRev*1.35f;
								
								_proj.addunits+=((Mathf.Min(1.55f,_proj.prevRev)*0.75f)*((addmod+1)*0.85f))*multitemp;
								
								break;
							case(2):
								//expensivee
								newgiven = _proj.prevRev*1.9f;
								
								_proj.addunits+=((Mathf.Min(0.75f,_proj.prevRev)*0.95f)*((addmod+1)*0.85f))*multitemp;
								
								break;
							}
							
							
							// The decline grows with the console's age.
							_proj.addunits-=(_proj.prevRev*(0.185f*((globs.day-_proj.startDate)/3360f)*10));
							
							
							
							// These boosts are added after addmod has fed the unit term, so they
							// raise only this tick's revenue.
							if (globs.day > 3360 && globs.day%336 >= 14 && globs.day%336 <21)
							{
								addmod += 1.45f;
							}
							
							if (globs.day%336 > 328)
							{
								addmod += 1f;
							}
							
							
							newgiven *=Random.Range(0.9f,1.11f);
							
							
							// Caps carried units at 1.5× the yearly maximum, so one tick can never
							// add more than that.
							if (_proj.addunits >maxsalesper[_proj.TechLevel-1]*1.5f)
							{
								_proj.addunits =maxsalesper[_proj.TechLevel-1]*1.5f;
							}
							
							// A negative addunits floors downward (for example -0.3 gives -1 with
							// 0.7 left over), so salesdata can shrink; the Min caps only the top.
							int temp = Mathf.FloorToInt(_proj.addunits);
							_proj.salesdata[Mathf.FloorToInt((globs.day - _proj.startDate)/336)]= Mathf.Min(maxsalesper[_proj.TechLevel-1]*2, _proj.salesdata[Mathf.FloorToInt((globs.day - _proj.startDate)/336)]+temp);
							_proj.addunits= _proj.addunits - temp;
							
							
							//multiple by mod first
							newgiven*=(addmod+1);
							
							// Higher tech levels earn more per tick: TechLevel 6 multiplies
							// revenue by 3.
							newgiven *=revper[_proj.TechLevel-1];
							
							if (_proj.isBackedByPublisher==true)
							{
								newgiven *= 0.5f;
							}
							
							globs.revenueothertype(newgiven,5);
							//display it as a transaction in their week
							int curweek = Mathf.FloorToInt((globs.day - _proj.startDate)/7);  
							
							if (_proj.income.Count < curweek+1)
							{
								_proj.income.Add(0);
								_proj.expense.Add(0);
							}
							
							// The monthly ad and investment costs are charged at one 28th per tick
							// and logged under the hardware column of the same year and month
							// slot.
							_proj.expense[curweek]+=adsubtractcosts/28;
							globs.expenseothertype(adsubtractcosts/28,7);
							globs.PRServices[globs.day/336].hardware[globs.day/28%12] += adsubtractcosts/28;
							
							_proj.income[curweek]+=newgiven;
						}
						
						
						// Sales end after more than ten 336-day years.
						if (globs.day - _proj.startDate >336*10)
						{
							_proj.releasestatus = 3;
							_proj.endDate = globs.day;
							
							
							_proj.salesdata[10] = _proj.salesdata[9];
							_proj.salesdata[11] = _proj.salesdata[9];
							_proj.salesdata[12] = _proj.salesdata[9];
							_proj.salesdata[13] = _proj.salesdata[9];
							_proj.salesdata[14] = _proj.salesdata[9];
							_proj.salesdata[15] = _proj.salesdata[9];
							_proj.salesdata[16] = _proj.salesdata[9];
							_proj.salesdata[17] = _proj.salesdata[9];
                        _proj.salesdata[18] = _proj.salesdata[9];
                        _proj.salesdata[19] = _proj.salesdata[9];
                        _proj.salesdata[20] = _proj.salesdata[9];
                        _proj.salesdata[21] = _proj.salesdata[9];
                        _proj.salesdata[22] = _proj.salesdata[9];
                        _proj.salesdata[23] = _proj.salesdata[9];
                        _proj.salesdata[24] = _proj.salesdata[9];
							
							// Every remaining slot is filled with the year-9 total, so any later
							// read of salesdata by year finds the final figure; the explicit
							// writes above need at least 25 slots.
							for (int i2 = 25; i2 < _proj.salesdata.Length;i2++)
							{
								_proj.salesdata[i2] = _proj.salesdata[9];
							}
						}
					}
				}
		}
	}
	/// <summary>
	/// Wires up the shared state and singleton, builds the boxes on first use, scrolls the parent
	/// ScrollRect to its top-right corner and starts polling checker once a second, beginning
	/// immediately. The parent must carry a ScrollRect.
	/// </summary>
	void OnEnable()
	{
		globs = _main.vars();

		me = this;
		
		// The lists start empty, so the first enable creates boxes for games and custom consoles
		// in status 1 or 2; status 0 and 3 get none.
		if (games.Count ==0 && hardware.Count ==0)
		{
			for (int i=0; i <globs.completedVideoGames.Count;i++)
			{
				if (globs.completedVideoGames[i].releasestatus >0 )
				{
					if (globs.completedVideoGames[i].releasestatus ==1 || globs.completedVideoGames[i].releasestatus ==2)
					{
						addbox(globs.completedVideoGames[i],true);
					}
				}
			}
			
			for (int i=0; i<globs.completedHardware.Count;i++)
			{
				if (globs.completedHardware[i].iscustom ==true)
				{
					if (globs.completedHardware[i].releasestatus ==1 || globs.completedHardware[i].releasestatus ==2)
					{
						addbox(globs.completedHardware[i],false);
					}
				}
			}
			
			
		}
		
		// A normalized position of 1 on both axes shows the right and top edges of the content.
		transform.parent.gameObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 1;
		transform.parent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
		InvokeRepeating("checker",0,1);
	}
	
	/// <summary>
	/// Destroys the box and removes the list entry for each project that has reached status 3, so
	/// releasedSales no longer processes it.
	/// </summary>
	public void checker()
	{
		for (int i=0; i<spawned.Count;i++)
		{
			if (spawned[i].GetComponent<GameSaleBoxHandler>().temp.releasestatus==3)
			{
				Object.Destroy(spawned[i].gameObject);
				spawned.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// The project is handed over by reference, so the simulation's changes to it show up on the
	/// box and in globs. isgame chooses between the game and hardware paths in releasedSales.
	/// </summary>
	public void addbox(Project proj, bool isgame)
	{
		
		GameObject tempobj = Object.Instantiate(template);
		
		GameSaleBoxHandler tempinfo = tempobj.GetComponent<GameSaleBoxHandler>();
		tempinfo.temp = proj;
		tempinfo.isgame = isgame;
		// Runs while the box is still unparented, before it is placed under this object.
		tempinfo.startUpdate();
		
		// Assigning transform.parent keeps the world scale, so the local scale is reset to 1 to
		// match this container.
		tempobj.transform.parent = gameObject.transform;
		tempobj.transform.localScale = new Vector3(1,1,1);
		
		spawned.Add(tempobj);
		
	}
	
}
