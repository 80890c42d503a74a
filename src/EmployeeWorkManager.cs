/*
 * Drives the employee desk avatars and the work they do each frame. After enable, placepeople
 * files every avatar into a location-by-chair grid and hides it. checkpeople then binds each
 * unplaced entry of globs.EmployeeData to its avatar and sets good, which lets Update start.
 * Update walks the employee list round-robin from pos, howmanypercycle employees per frame. For
 * away employees it shows training or testing progress; for employees on a working team it times
 * each project point and credits it to that team's project in ProjectManager. A change in the
 * employee count resets the cursor and skips the rest of that frame.
 */
using UnityEngine;

public class EmployeeWorkManager : MonoBehaviour
{
    public _main globs;
    /// <summary>
    /// Round-robin cursor into globs.EmployeeData; each outer pass of Update advances it one step
    /// and wraps it back to 0 at the end of the list.
    /// </summary>
    public int pos = 0;
    /// <summary>
    /// Base seconds per point before badge cuts; Update divides it by the employee's skill in the
    /// chosen stat to get the task length.
    /// </summary>
    float modifier = 0.385f;
    /// <summary>
    /// Sets both how many employees Update visits per frame and how many times it re-checks each
    /// working employee's task on that visit.
    /// </summary>
    public int howmanypercycle = 2;
    public EmployeeAvatarHandler[] avs;
    /// <summary>
    /// Avatars indexed by location (0-6) and chair (0-19); placepeople fills it and checkpeople
    /// reads it.
    /// </summary>
    public EmployeeAvatarHandler[,] locs = new EmployeeAvatarHandler[7, 20];
    /// <summary>
    /// Stays false until checkpeople has run; until then Update does no per-employee work.
    /// </summary>
    public bool good = false;
    /// <summary>
    /// Employee count from the previous check; it starts at 1, so a first frame with any other
    /// count only resets pos.
    /// </summary>
    public int expecting = 1;
    /// <summary>
    /// Indexed by each employee's characterModel.
    /// </summary>
    public Sprite[] pics;
    /// <summary>
    /// Task-time multipliers picked by np: 1 with none of research 5, 6, 7 owned, down to 0.7 when
    /// research 7 is owned.
    /// </summary>
    public float[] researchmod = new float[] {1f, 0.9f, 0.8f, 0.7f };
    /// <summary>
    /// Seconds taken off ut for each matching badge; two matches turn 0.385 into 0.295.
    /// </summary>
    public float badgereduct = 0.045f;
  
    void OnEnable()
    {
        globs = _main.vars();
        // Invoke finds the method by its name string, so renaming placepeople breaks this call.
        Invoke("placepeople", 0.1f);
    }
    public void placepeople()
    {
        globs = _main.vars();
        for (int i = 0; i < avs.Length; i++)
        {
            // If two avatars share a location and chair, the later one in avs takes the slot.
            locs[avs[i].location, avs[i].chair] = avs[i];
            // Every avatar starts hidden; only those that checkpeople binds to an employee are
            // shown again.
            avs[i].gameObject.SetActive(false);
            avs[i].trainobj.SetActive(false);
            avs[i].disable();
        }
        checkpeople();
    }
    public void checkpeople()
    {
        for (int i = 0; i < globs.EmployeeData.Count; i++)
        {
            // Setting placedinchair means each employee is bound once; later calls skip it, so
            // this is also how new hires get an avatar.
            if (globs.EmployeeData[i].placedinchair == false)
            {
                // characterModel must be a valid index into pics.
                globs.EmployeeData[i].pic = pics[globs.EmployeeData[i].characterModel];
                globs.EmployeeData[i].placedinchair = true;
                // The employee's location and chair must name a slot that placepeople filled,
                // because the avatar is used right after.
                globs.EmployeeData[i].av = locs[globs.EmployeeData[i].location, globs.EmployeeData[i].chair];
                globs.EmployeeData[i].av.reset(globs.EmployeeData[i].name, globs.EmployeeData[i].characterModel);
                globs.EmployeeData[i].av.gameObject.SetActive(true);
            }
        }
        // Set even when no employee needed placing, which lets Update begin.
        good = true;
    }
    void Update()
    {
        int np;
        // Each pass handles the employee at pos and then moves the cursor on.
        for (int i=0; i<howmanypercycle; i++)
        {
            // After a hire or a departure the cursor restarts at 0 and the rest of this frame is
            // skipped, so pos is not used against the old list length.
            if (expecting != globs.EmployeeData.Count)
            {
                pos = 0;
                expecting = globs.EmployeeData.Count;
                return;
            }
            if (good)
            {
                // An employee added since the last placement gets its avatar here, before av is
                // used below.
                if (!globs.EmployeeData[pos].placedinchair)
                {
                    checkpeople();
                }
                globs.EmployeeData[pos].av.doapexstuff();

                // Away employees only show a progress bar; they do no project work until the away
                // period ends.
                if (globs.EmployeeData[pos].isaway == true)//if employee is away
                {
                    if (globs.EmployeeData[pos].certifiying == true)
                    {
                        globs.EmployeeData[pos].av.traintext.text = I2.Loc.LocalizationManager.GetTermTranslation("Testing");
                    }
                    else
                    {
                        globs.EmployeeData[pos].av.traintext.text = I2.Loc.LocalizationManager.GetTermTranslation("Training");
                    }
                    globs.EmployeeData[pos].av.trainobj.SetActive(true);
                    // Share of the away period that has passed: startaway 10, awayuntil 14 and day
                    // 12 give (12-10)/(14-10) = 0.5.
                    globs.EmployeeData[pos].av.trainingslider.value = ((float)globs.day - globs.EmployeeData[pos].startaway) /
                                                                      ((float)globs.EmployeeData[pos].awayuntil - globs.EmployeeData[pos].startaway);
                    // On day 14 of that example the bar reads exactly 1, which is not above
                    // 1.0005, so the period ends on day 15 when awayuntil < day holds.
                    if (globs.EmployeeData[pos].awayuntil < globs.day || globs.EmployeeData[pos].av.trainingslider.value > 1.0005f)
                    {
                        globs.EmployeeData[pos].awayuntil = 0;
                        globs.EmployeeData[pos].startaway = 0;
                        globs.EmployeeData[pos].isaway = false;
                        // Only a certification run posts a message, chosen by certifiedcomplete.
                        if (globs.EmployeeData[pos].certifiying == true)
                        {
                            if (globs.EmployeeData[pos].certifiedcomplete == true)
                            {
                                __MessageHandler.NewMessage(null, globs.EmployeeData[pos].name + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("goodcertify"), true);
                            }
                            else
                            {
                                __MessageHandler.NewMessage(null, globs.EmployeeData[pos].name + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("badcertify"), true);
                            }
                        }
                        // Both certification flags are cleared whenever the period ends, so the
                        // next away period counts as training unless they are set again.
                        globs.EmployeeData[pos].certifiying = false;
                        globs.EmployeeData[pos].certifiedcomplete = false;
                    }
                    if (pos >= globs.EmployeeData.Count)
                    {
                        pos = 0;
                    }
                    else
                    {
                    }
                }
                else//if not away
                {
                    // Hides the training bar left over from an away period; the null check skips
                    // avatars without one.
                    if (globs.EmployeeData[pos].av.trainobj != null)
                    {
                        globs.EmployeeData[pos].av.trainobj.SetActive(false);
                    }


                    // Repeats the check for this same employee. Once a new task is started its end
                    // time lies in the future, so later passes in the same frame usually just
                    // update the progress.
                    for(int rep=0; rep<howmanypercycle; rep++)
                    {
                        // A team that is not working clears the timer in the else branch, so the
                        // first task after the team resumes starts without crediting a point.
                        if (ProjectManager.me.teamWorking[globs.EmployeeData[pos].team])
                        {

                            // Type 0 projects pick stats by the project's bar weights and end on a
                            // date; other types pick stats by the points they still need.
                            if ((ProjectManager.me.teamProjects[globs.EmployeeData[pos].team].type == 0))//if it's a game project
                            {
                                // Once the day passes endDate the project is completed and Update
                                // returns at once, which skips the remaining employees this frame.
                                if (ProjectManager.me.teamProjects[globs.EmployeeData[pos].team].endDate < globs.day)
                                {
                                    ProjectManager.me.ProjectCompleted(globs.EmployeeData[pos].team);
                                    globs.EmployeeData[pos].endtasktime = 0;
                                    globs.EmployeeData[pos].showstuff = false;
                                    return;
                                }
                                if (globs.EmployeeData[pos].endtasktime <= Time.timeSinceLevelLoad)
                                {
                                    // An endtasktime of 0 means no task was running, so nothing is
                                    // credited; otherwise one point goes to the stat just
                                    // finished.
                                    if (globs.EmployeeData[pos].endtasktime > 0)
                                    {
                                        ProjectManager.me.teamProjects[globs.EmployeeData[pos].team].generatedPoints[globs.EmployeeData[pos].statbeingcreated]+=1;
                                        globs.EmployeeData[pos].av.CreateBubble(globs.EmployeeData[pos].statbeingcreated);
                                    }
                                    Project p = ProjectManager.me.teamProjects[globs.EmployeeData[pos].team];
                                    // roll runs from 0 to 99, because the int overload of
                                    // Random.Range excludes its upper bound.
                                    int roll = Random.Range(0, 100);
                                    int techchance = 20;
                                    // The starting 20 is always replaced: 10 with badge 4, else
                                    // 17, then 3 less with research 4. The odds of picking stat 0
                                    // are therefore 1 in 7, 10, 14 or 17.
                                    if (globs.EmployeeData[pos].badges[4] == true)
                                    {
                                        techchance = 10;
                                    }
                                    else
                                    {
                                        techchance = 17;
                                    }
                                    if(globs.researchstatus[4])
                                    {
                                        techchance -= 3;
                                    }
                                    if (Random.Range(0, techchance) == 0)
                                    {
                                        globs.EmployeeData[pos].statbeingcreated = 0;
                                    }
                                    else if (roll <= p.barvalues[0]*100)
                                    {
                                        globs.EmployeeData[pos].statbeingcreated = 1;
                                    }
                                    else if (roll <= (p.barvalues[1]+p.barvalues[0])*100)
                                    {
                                        globs.EmployeeData[pos].statbeingcreated = 2;
                                    }
                                    else
                                    {
                                        globs.EmployeeData[pos].statbeingcreated = 3;
                                    }
                                    float ut = modifier;



                                    // The last owned research of 5, 6, 7 counts, so the fastest
                                    // owned one sets np.
                                    np = 0;
                                    if (globs.researchstatus[5])
                                    {
                                        np = 1;
                                    }
                                    if (globs.researchstatus[6])
                                    {
                                        np = 2;
                                    }
                                    if (globs.researchstatus[7])
                                    {
                                        np = 3;
                                    }
                                    // One cut applies for a badge in the stat being worked (badge
                                    // 4 plus the stat) and one for a badge matching the project
                                    // type (badge 0 in this branch).
                                    if (globs.EmployeeData[pos].badges[4 + globs.EmployeeData[pos].statbeingcreated] == true)
                                    { 
                                        ut -= badgereduct;
                                    }
                                    if (globs.EmployeeData[pos].badges[ProjectManager.me.teamProjects[globs.EmployeeData[pos].team].type] == true)
                                    {
                                        ut -= badgereduct;
                                    }
                                    
                                    // Task length is ut divided by the skill, capped at 8 s, then
                                    // scaled by research. For example ut 0.385, skill 0.5 and np 2
                                    // give 0.8 × 0.77 = 0.616 s; a skill of 0 divides to infinity
                                    // and is capped at 8.
                                    globs.EmployeeData[pos].endtasktime = Time.timeSinceLevelLoad + researchmod[np]* Mathf.Min((ut / globs.EmployeeData[pos].stats[globs.EmployeeData[pos].statbeingcreated]), 8);
                                    // Kept so the progress fraction below can be computed.
                                    globs.EmployeeData[pos].starttasktime = Time.timeSinceLevelLoad;
                                    // A 1 in 20 chance, or 1 in 14 with research 0, to raise the
                                    // chosen skill by 0.003, never past 1.
                                    int practicechance = 20;
                                    if(globs.researchstatus[0])
                                    {
                                        practicechance = 14;
                                    }
                                    if(Random.Range(0,practicechance)==0)
                                    {
                                        globs.EmployeeData[pos].stats[globs.EmployeeData[pos].statbeingcreated]=Mathf.Min(1, globs.EmployeeData[pos].stats[globs.EmployeeData[pos].statbeingcreated] + 0.003f);
                                    }
                                }
                                else
                                {

                                    // Progress of the current task from 0 to 1: 0.3 s into a 0.6 s
                                    // task gives 0.5.
                                    globs.EmployeeData[pos].statcreationpercent = (Time.timeSinceLevelLoad - globs.EmployeeData[pos].starttasktime) / (globs.EmployeeData[pos].endtasktime - globs.EmployeeData[pos].starttasktime);
                                    globs.EmployeeData[pos].showstuff = true;
                                }
                            }
                            else//if it IS hardware
                            {
                                // This branch has no end-date check; the project completes only
                                // when no stat still needs points.
                                if (globs.EmployeeData[pos].endtasktime <= Time.timeSinceLevelLoad)
                                {
                                    if (globs.EmployeeData[pos].endtasktime > 0)
                                    {
                                        ProjectManager.me.teamProjects[globs.EmployeeData[pos].team].generatedPoints[globs.EmployeeData[pos].statbeingcreated]+=1;
                                        globs.EmployeeData[pos].av.CreateBubble(globs.EmployeeData[pos].statbeingcreated);
                                    }
                                    Project p = ProjectManager.me.teamProjects[globs.EmployeeData[pos].team];
                                    // Starts at a random stat 0-3 and steps forward with
                                    // wrap-around to the first stat whose generated points are
                                    // below the required ones. Starting at 2, with stat 2 done and
                                    // stat 3 short, it picks 3.
                                    int stat = Random.Range(0, 4);
                                    if (p.requiredPoints[stat] - p.generatedPoints[stat] > 0)
                                    {
                                        globs.EmployeeData[pos].statbeingcreated = stat;
                                    }
                                    else
                                    {

                                        stat = (stat + 1) % 4;
                                        if (p.requiredPoints[stat] - p.generatedPoints[stat] > 0)
                                        {
                                            globs.EmployeeData[pos].statbeingcreated = stat;
                                        }
                                        else
                                        {
                                            stat = (stat + 1) % 4;
                                            if (p.requiredPoints[stat] - p.generatedPoints[stat] > 0)
                                            {
                                                globs.EmployeeData[pos].statbeingcreated = stat;
                                            }
                                            else
                                            {

                                                stat = (stat + 1) % 4;
                                                if (p.requiredPoints[stat] - p.generatedPoints[stat] > 0)
                                                {
                                                    globs.EmployeeData[pos].statbeingcreated = stat;
                                                }
                                                else
                                                {
                                                    stat = (stat + 1) % 4;
                                                    if (p.requiredPoints[stat] - p.generatedPoints[stat] > 0)
                                                    {
                                                        globs.EmployeeData[pos].statbeingcreated = stat;
                                                    }
                                                    else
                                                    {
                                                        // The start stat is checked again after three steps,
                                                        // so reaching here means all four stats are met. The
                                                        // project completes, and statbeingcreated keeps its
                                                        // previous value for the timing below.
                                                        ProjectManager.me.ProjectCompleted(globs.EmployeeData[pos].team);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Same timing and practice rules as the game branch; the type
                                    // badge here is badges[type].
                                    float ut = modifier;



                                    np = 0;
                                    if (globs.researchstatus[5])
                                    {
                                        np = 1;
                                    }
                                    if (globs.researchstatus[6])
                                    {
                                        np = 2;
                                    }
                                    if (globs.researchstatus[7])
                                    {
                                        np = 3;
                                    }
                                    if (globs.EmployeeData[pos].badges[4 + globs.EmployeeData[pos].statbeingcreated] == true)
                                    {
                                        ut -= badgereduct;
                                    }
                                    if (globs.EmployeeData[pos].badges[ProjectManager.me.teamProjects[globs.EmployeeData[pos].team].type] == true)
                                    {
                                        ut -= badgereduct;
                                    }
                                    globs.EmployeeData[pos].endtasktime = Time.timeSinceLevelLoad + researchmod[np] * Mathf.Min((ut / globs.EmployeeData[pos].stats[globs.EmployeeData[pos].statbeingcreated]), 8);
                                    globs.EmployeeData[pos].starttasktime = Time.timeSinceLevelLoad;
                                    int practicechance = 20;
                                    if (globs.researchstatus[0])
                                    {
                                        practicechance = 14;
                                    }
                                    if (Random.Range(0, practicechance) == 0)
                                    {
                                        globs.EmployeeData[pos].stats[globs.EmployeeData[pos].statbeingcreated] = Mathf.Min(1, globs.EmployeeData[pos].stats[globs.EmployeeData[pos].statbeingcreated] + 0.003f);
                                    }
                                }
                                else
                                {

                                    globs.EmployeeData[pos].statcreationpercent = (Time.timeSinceLevelLoad - globs.EmployeeData[pos].starttasktime) / (globs.EmployeeData[pos].endtasktime - globs.EmployeeData[pos].starttasktime);
                                    globs.EmployeeData[pos].showstuff = true;
                                }
                            }
                        }
                        else
                        {
                            // Clearing the timer means a later resume starts a fresh task with no
                            // point credited, and hides the progress display.
                            globs.EmployeeData[pos].endtasktime = 0;
                            globs.EmployeeData[pos].showstuff = false;
                            }
                    }
                }



                
            }



            // Wraps the cursor: with 3 employees, pos 2 moves to 0.
            if (pos >= globs.EmployeeData.Count)
            {
                pos = 0;
            }
            else
            {
                pos = (pos + 1) % (globs.EmployeeData.Count );
            }
        }
    }
}
