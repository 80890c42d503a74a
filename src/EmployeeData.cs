/*
 * Holds one employee's record: stats, badges, assignment (location, chair, team), progress on
 * being away, training and certification, salary, and av, the link to the avatar handler that
 * shows the worker. Other components read and write its fields directly. ID and UID together
 * identify an employee when it is removed from the global list.
 */
using UnityEngine;

public class EmployeeData : MonoBehaviour
{

    public int ID;//ID for indexing
    public bool[] badges = new bool[16];
    public float[] stats = new float[8];
    public int pos;
    public float UID;//index storage;


    public bool atdesk = true;


    public Vector3 coordinates = new Vector3(0, 0, 0);

    public bool training = false;
    public int statbeingtrained = 7;
    public float trainingstatus = 0;

    public float[] badgeStatus = new float[0x0010];

    /// <summary>
    /// Index into globs.Locations; chair indexes that location's ChairInUse, which is cleared when
    /// the employee is fired.
    /// </summary>
    public int location = 0;
    public int chair = 0;
    public bool isaway = false;
    public int awayuntil = 0;
    public int startaway = 0;
    public bool certifiying = false;
    public bool certifiedcomplete = false;

    public bool isBoss = false;


    public EmployeeAvatarHandler av = new EmployeeAvatarHandler();
    public string name = string.Empty;
    public bool isMale = true;
    public float salary;
    public float progress = 0;
    /// <summary>
    /// Index 0 to 2 into the three team buttons of the employee cards.
    /// </summary>
    public int team = 0;
    public bool isLeader = false;
    public Sprite pic = new Sprite();


    public int characterModel = 0;

    public int deskNumber = 0;

    public bool placedinchair = false;


    public float endtasktime = 0;
    public float starttasktime = 0;
    public int[] projectcompletions = new int[4];



    /// <summary>
    /// stuffs for creating an employee...
    /// </summary>
    public int statbeingcreated = 7;
    public float statcreationpercent = 0;

    public bool showstuff = false;
}
