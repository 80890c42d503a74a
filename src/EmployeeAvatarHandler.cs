/*
 * Drives one office worker's avatar. It shows one of several character models, seats it at its
 * chair, and from time to time walks it to a free spot of the location's GroupPoint to talk before
 * walking it back to the desk. doapexstuff is the polled decision step: it subscribes to the
 * message bus and issues Apex MoveTo orders, and Handle takes the arrival or failure message,
 * updates the spot and the Animator, then unsubscribes. Most state sits in the Animator parameters
 * "Sitting", "standing", "Talking" and "Speed", together with inroute, intention and
 * lastactiontime. savevals snapshots the Animator so that OnEnable can restore it later, while
 * reset and fix rebuild a clean seated state.
 */
using Apex;
using Apex.Messages;
using Apex.Services;
using Apex.Steering;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EmployeeAvatarHandler : MonoBehaviour, IHandleMessage<UnitNavigationEventMessage>
{
    public GameObject[] Avatars;
    public TextMeshProUGUI nametag;

    public Image[] bubbles;
    /// <summary>
    /// Index of the bubble Image that CreateBubble uses next; it wraps around bubbles.Length.
    /// </summary>
    public int pos = 0;
    public Sprite[] statpics;
    public int location = 0;
    public int chair = 0;
    public Slider trainingslider;
    public GameObject trainobj;
    public TextMeshProUGUI traintext;
    /// <summary>
    /// Local start position that each bubble is put back to before it floats up again.
    /// </summary>
    public Vector3 def = new Vector3(0, 0.35f, 0);

    public bool caniwalk = true;

    public bool sitting = true;
    //stat 0 = sitting, 1 = talking, 2 = standing
    public bool[] ab = new bool[3];
    public bool atdesk = true;
    public GameObject playb;
    public bool arrivedatdestination = true;

    public Vector3 deskpos;
    public Vector3 chairpos;
    public Quaternion chairrotation;
    /// <summary>
    /// A seated worker stands after patience * patiencemultiplier seconds since lastactiontime.
    /// reset draws patience as an int from 95 to 154, so with 2.85 the wait is about 271 to 439
    /// seconds.
    /// </summary>
    public float patience = 10;
    public float patiencemultiplier = 2.85f;

    public Animator anim;
    public bool talking = false;
    public float speed;

    public bool standing = false;
    /// <summary>
    /// Spot reserved by findSpot. Its arrived and occupied flags live on the shared GroupPoint, so
    /// other workers see them.
    /// </summary>
    public point mycurrentpoint;

    public GroupPoint GP;

    public _main globs;

    private int myav = -1;

    public Vector3 chairposglobal;
    GameObject canv;
    public float lasttimeout = 0;
    public float lasttimeatdesk = 0;
    public float lastactiontime = 0;

    /// <summary>
    /// 1 means walking to the talk spot and 2 means walking to the desk. Handle treats any value
    /// other than 1 as a return to the desk.
    /// </summary>
    public int intention = 0;
    public int nextactiontime = 0;

    public int apexcount = 0;

    /// <summary>
    /// Counter that lets doapexstuff act on only one call in four.
    /// </summary>
    public int threshold = 0;

    /// <summary>
    /// True while a MoveTo order is outstanding; doapexstuff makes no new decision until Handle
    /// clears it.
    /// </summary>
    public bool inroute = false;


    public IMovable unit;
    public SteerableUnitComponent steering;
    /// <summary>
    /// False until the first OnEnable has captured the chair data. After that, OnEnable restores
    /// the saved Animator state instead, and fix is allowed to run.
    /// </summary>
    public bool oneanddone = false;
    public AnimatorStateInfo stin;
    /// <summary>
    /// Does nothing while the player views another location, when locationnavigator.me throws (the
    /// exception is swallowed), when walking is off or when no Animator is bound yet.
    /// </summary>
    public void doapexstuff()
    {
        try
        {
            if (locationnavigator.me.currentlocation != location)
            {
                return;
            }
        }
        catch {
            return;
        }
        if (!caniwalk || anim == null)
        {
            return;
        }
        // threshold goes 0→1, 1→2 and 2→3, returning each time. The call that finds 3 resets it to
        // 0 and carries on, so one call in four proceeds.
        if (threshold <3) {
            threshold++;
            return;
        }
        else {
            threshold = 0;
        }
        if (inroute)
        {
            return;
        }


        // When no spot is free, the timer restarts and the worker sits out another full patience
        // period. Otherwise "standing" is set 0.5 s after "Sitting" is cleared, so it is not yet
        // true in this same call.
        if (anim.GetBool("Sitting") && Time.time-lastactiontime > patience * patiencemultiplier) {
            mycurrentpoint = findSpot();
            if (mycurrentpoint == null)
            {
                lastactiontime = Time.time;
                return;
            }
            anim.SetBool("Sitting",false);
            Invoke("delaystand", 0.5f);
        }
        if (anim.GetBool("standing"))
        {
           
    
                // Subscribes just before moving so that Handle receives the outcome of this order.
                if (!mycurrentpoint.arrived && !inroute)
                {
                    //I'm standing but I haven't arrived at my destination. I should destinate there!
                    GameServices.messageBus.Subscribe<UnitNavigationEventMessage>(this);

                    unit.MoveTo(mycurrentpoint.pos, false);

                    anim.SetFloat("Speed", 1);
                    intention = 1;
                    inroute = true;
                    return;
                }
                else if (mycurrentpoint.arrived && GP.talk())
                {
                    // Talking plays only while GP.talk() returns true; the worker is turned to
                    // face the spot's stored rotation.
                    anim.SetBool("Talking", true);
                transform.eulerAngles = mycurrentpoint.rotation;
                }
                else
                {
                    anim.SetBool("Talking", false);
                }
                //intend to go back to desk
            if (Time.time - lastactiontime > 30f * patiencemultiplier * 0.75f)
            {
                    mycurrentpoint.arrived = false;
                    mycurrentpoint.occupied = false;
                    anim.SetBool("Talking", false);

                GameServices.messageBus.Subscribe<UnitNavigationEventMessage>(this);
                // deskpos lies 0.8 units along −x from the chair's world position; OnEnable works
                // it out.
                unit.MoveTo(deskpos, false);
                    anim.SetFloat("Speed", 1);

                intention = 2;

                    inroute = true;

                    return;
                }
            
        }
      
    }

    /// <summary>
    /// Called through Invoke by its name, as are delayendstand and resetseat, so renaming any of
    /// them silently breaks the delayed calls.
    /// </summary>
    public void delaystand()
    {
        anim.SetBool("standing", true);
    }
    public void delayendstand() {
        anim.SetBool("standing",false);
    }


    /// <summary>
    /// Takes the first unoccupied point in the GroupPoint under the root's first grandchild, and
    /// marks it occupied and reserved at once so another worker cannot take it in the meantime.
    /// Returns null when every point is taken.
    /// </summary>
    public point findSpot()
    {
        GroupPoint GP = transform.root.gameObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<GroupPoint>();
        for (int x = 0; x < GP.points.Length; x++)
        {
            if (!GP.points[x].occupied)
            {
                GP.points[x].occupied = true;
                GP.points[x].reservedfor = this.gameObject;
                return GP.points[x];
            }
        }
        return null;
    }


    /// <summary>
    /// Snaps back to the captured local chair position and rotation, clears all Animator flags and
    /// restarts the seated timer, so the next stand-up comes a full patience period later.
    /// </summary>
    public void resetseat() {
      
        gameObject.transform.rotation = chairrotation;
        gameObject.transform.localPosition = chairpos;
        anim.SetBool("Sitting", true);
        anim.SetBool("Talking", false);
        anim.SetBool("standing", false);
        anim.SetFloat("Speed", 0);
        inroute = false;
        lastactiontime = Time.time;
        atdesk = true;
        intention = 0;
    }


    /// <summary>
    /// The bus is shared, so messages for other entities are ignored. Reaching a talk spot records
    /// the arrival time, which starts the 64 s return timer. Reaching the desk puts the worker at
    /// deskpos, ends standing after 0.5 s and snaps it into the chair through resetseat at 1.3 s.
    /// </summary>
    public void Handle(UnitNavigationEventMessage message)
    {

        if (message.entity != this.gameObject)
        {
            return;
        }
        switch (message.eventCode)
        {


            case UnitNavigationEventMessage.Event.DestinationReached:
                {
                    anim.SetFloat("Speed", 0);
                    if (intention == 1)
                    {
                        lastactiontime = Time.time;
                        mycurrentpoint.arrived = true;
                        inroute = false;
                    }
                    else
                    {

                        gameObject.transform.rotation = chairrotation;
                        gameObject.transform.position = deskpos;

                        anim.SetBool("Talking", false);
                        anim.SetBool("Sitting", true);
                        Invoke("delayendstand", 0.5f);
                        Invoke("resetseat", 1.3f);
                        lastactiontime = Time.time;
                    }
                   
                }
                break;
            case UnitNavigationEventMessage.Event.StoppedNoRouteExists:
            case UnitNavigationEventMessage.Event.StoppedDestinationBlocked:
            case UnitNavigationEventMessage.Event.StoppedRequestDecayed:
            case UnitNavigationEventMessage.Event.Stuck:
            case UnitNavigationEventMessage.Event.StoppedUnitOutsideGrid:
                {
                    anim.SetFloat("Speed", 0);
                    print(message);
                    print("STUCK HELP " + gameObject.name);
                    // Any failure releases the spot and seats the worker at once, on the way out
                    // as on the way back.
                    mycurrentpoint.arrived = false;
                    mycurrentpoint.occupied = false;
                    resetseat();
                    
                    break;
                }
        }
        
        // Runs for any message about this worker, including event codes not listed above. This
        // means each MoveTo gets one handled message, and doapexstuff must subscribe again before
        // the next order.
        GameServices.messageBus.Unsubscribe<UnitNavigationEventMessage>(this);

        
    }
    /// <summary>
    /// Keeps the first child at a fixed (35, 45, 0) tilt, raised to 2.5 above the avatar when it is
    /// not seated and 1.5 when it is.
    /// </summary>
    void aFixedUpdate2()
    {
        if (locationnavigator.me.currentlocation != location)
        {
            return;
        }
        if (anim != null)
        {
            transform.GetChild(0).transform.rotation = Quaternion.Euler(new Vector3(35,45,0));
            if (!anim.GetBool("Sitting"))
            {
                transform.GetChild(0).localPosition = new Vector3(0, 2.5f, 0);
            }
            else
            {
                transform.GetChild(0).localPosition = new Vector3(0, 1.5f, 0);
            }
        }

    }

    /// <summary>
    /// av must be a valid index into Avatars. nextactiontime becomes now plus 2 to 9 times
    /// patience, floored. Every model and its Animator is switched off first so that only the
    /// chosen one shows and animates, and anim is switched to it before resetseat uses it.
    /// </summary>
    public void reset(string name, int av) {
        myav = av;
        GP = transform.root.gameObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<GroupPoint>();
        patience = Random.Range(95,155);
        nextactiontime = Mathf.FloorToInt(Time.time + Random.Range(2, 10) * patience);
        nametag.text = name;

        playb.SetActive(true);

        for (int x = 0; x < Avatars.Length; x++) {
            Avatars[x].SetActive(false);
            Avatars[x].gameObject.GetComponent<Animator>().enabled = false;

        }
        Avatars[av].SetActive(true);
        Avatars[av].gameObject.GetComponent<Animator>().enabled = true;
        anim = Avatars[av].GetComponent<Animator>();
        resetseat();
    }

    /// <summary>
    /// Does nothing before the first OnEnable. Otherwise it rebuilds the worker with its current
    /// name and model, which also draws a new patience.
    /// </summary>
    public void fix() {
        if (oneanddone) {
            reset(nametag.text, myav);
            anim.SetBool("Sitting",true);
            anim.SetBool("standing",false);
            anim.SetBool("Talking",false);
            resetseat();
        }
    }

    /// <summary>
    /// Frees the reserved spot so other workers can use it, then blanks the name tag and hides
    /// every model.
    /// </summary>
    public void disable()
    {
        if (mycurrentpoint != null)
        {
            mycurrentpoint.occupied = false;
            mycurrentpoint.arrived = false;
        }
        arrivedatdestination = false;
        inroute = false;
        nametag.text = string.Empty;
        playb.SetActive(false);
        for (int x = 0; x < Avatars.Length; x++)
        {
            Avatars[x].SetActive(false);
        }
    }
    /// <summary>
    /// The first enable captures the chair's local and world position and its rotation, and derives
    /// deskpos from them: a chair at (3, 0, 5) gives a desk at (2.2, 0, 5). It also sets the
    /// movement limits. Later enables restore the Animator from the savevals snapshot.
    /// </summary>
    void OnEnable() {
        globs = _main.vars();

        if (!oneanddone)
        {
            canv = transform.parent.GetChild(0).gameObject;
            steering = GetComponent<SteerableUnitComponent>();
            ab[0] = true;
            ab[1] = false;
            ab[2] = false;
            
            GetComponent<SpeedComponent>().maximumSpeed = 1f;
            GetComponent<SpeedComponent>().maximumAngularSpeed = 15;
            GetComponent<SpeedComponent>().maxAcceleration = 4; 
            GetComponent<SpeedComponent>().maxDeceleration = 8;
            chairposglobal = gameObject.transform.position;
            GetComponent<SpeedComponent>().maxAngularAcceleration = 40;
            unit = this.As<IMovable>();

            chairpos = gameObject.transform.localPosition;
            deskpos = new Vector3(chairposglobal.x - 0.8f, chairposglobal.y, chairposglobal.z);
            chairrotation = gameObject.transform.rotation;
            if (playb == null)
            {
                playb = gameObject.transform.parent.FindChild("PREF_office_supplies_02").GetChild(0).gameObject;
            }
            canv.transform.rotation = Quaternion.Euler(new Vector3(35, 45, 0));
        }
        else
        {
            if (anim != null && oneanddone)
            {
                if (inroute)
                {
                    try
                    {
                        // Resumes an interrupted walk by moving to the last waypoint of the stored
                        // route. If there is no route, the catch reseats the worker through fix.
                        unit.MoveTo(unit.currentWaypoints[unit.currentWaypoints.count - 1], false);
                    }
                    catch
                    {
                        Debug.Log("Attempted to load waypoint list back into unit - no waypoints found - fix called");
                        anim.SetBool("Sitting", true);
                        anim.SetBool("standing", false);
                        anim.SetBool("Talking", false);
                        fix();
                        return;
                    }
                }
                anim.SetFloat("Speed", speed);
                anim.SetBool("Sitting", ab[0]);
                anim.SetBool("standing", ab[2]);
                anim.SetBool("Talking", ab[1]);
                // Jumps layer 0 straight to the state that savevals recorded, so the avatar
                // resumes mid-pose rather than starting from the default state.
                anim.Play(stin.shortNameHash, 0);
            }
        }
        oneanddone = true;
        // Runs on every enable, so no bubble shows up half-faded.
        for (int x =0; x < bubbles.Length; x++) {
            bubbles[x].CrossFadeAlpha(0,0.01f,true);
        }
    }

    void OnDisable()
    {
    }
	public void hidebubs() {
        locationactivated();
	}

    /// <summary>
    /// Records only after the first enable, while the object is active and has an Animator. It must
    /// run before the object is disabled for OnEnable to restore anything.
    /// </summary>
    public void savevals()
    {
        if (oneanddone && gameObject.activeSelf && anim != null) {
            speed = anim.GetFloat("Speed");
            ab[0] = anim.GetBool("Sitting");
            ab[1] = anim.GetBool("Talking");
            ab[2] = anim.GetBool("standing");
            stin = anim.GetCurrentAnimatorStateInfo(0);
        }
    }

    /// <summary>
    /// type indexes statpics. The bubbles form a ring: with three of them pos runs 0, 1, 2, 0, so a
    /// fourth bubble within 1.2 s reuses the oldest one. Each bubble rises 1.65 while fading out
    /// over 1.2 s, both ignoring timescale.
    /// </summary>
    public void CreateBubble(int type)
    {
        if (locationnavigator.me.currentlocation != location)
        {
            return;
        }
        bubbles[pos].sprite = statpics[type];
        bubbles[pos].gameObject.transform.localPosition = def;
        bubbles[pos].CrossFadeAlpha(1, 0, true);
        iTween.MoveBy(bubbles[pos].gameObject, iTween.Hash("y", 1.65f, "time", 1.2f, "ignoretimescale", true, "easetype", "spring"));

        bubbles[pos].CrossFadeAlpha(0, 1.2f, true);

        pos = (pos + 1) % bubbles.Length;
    }

	/// <summary>
	/// Hides the bubbles at once. After a purchase it also runs fix and logs any exception instead
	/// of letting it propagate.
	/// </summary>
	public void locationactivated() {
		
		for (int x= 0; x < bubbles.Length; x++) {
			bubbles[x].CrossFadeAlpha(0,0f,true);
		}
        if (locationnavigator.justboughtsomething) {
            try
            {
                fix();
            }
            catch
            {
                Debug.Log("Caught an index error");
            }
        }
	}

    /// <summary>
    /// Calls fix on every employee's avatar handler in the global list, this one included.
    /// </summary>
    public void fixall() {
        for (int x =0; x< globs.EmployeeData.Count; x++) {
            globs.EmployeeData[x].av.fix();
        }
    }
}
