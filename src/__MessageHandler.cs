using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using UnityEngine.UI;

using TMPro;



public class __MessageHandler : MonoBehaviour
{

    public LayoutElement box;

    public static __MessageHandler me;

    public TextMeshProUGUI TextObj;
    public Image pic;


    public float size;

    public Sprite defpic;

    public Queue<___message> msgs = new Queue<___message>(); // Our News Messages are Gona be stored as sgs and popped One by one

    public Color txtcolor = new Color(0.8705f, 0.8705f, 0.8705f, 1);
    public Color txtcolornoa = new Color(0.8705f, 0.8705f, 0.8705f, 0);


    /// <summary>
    /// This stays true across chained messages and is cleared only in close when the queue is
    /// empty.
    /// </summary>
    public bool inprog; // If This is true then no new messages will be displayed

    // Use this for initialization
    void OnEnable()
    {
        // The most recently enabled banner becomes the one NewMessage writes to.
        me = this;
        box.preferredHeight = size;
        Invoke("test", 4); // After 4 seconds the test function will be invoked
        // This polls every second, so a queued message can wait up to one second before it shows.
        InvokeRepeating("Checker", 1, 1); // Every Second We are going to call the Checker function

        // Text and picture start fully transparent until the first fade-in.
        TextObj.color = txtcolornoa;
        pic.color = Color.clear;

    }

    public void test()
    {
    }

    public void Checker()
    {
        // If progress is false and there are messages in MessageList
        if (msgs.Count > 0 && !inprog)
        {
            // Progress is True
            inprog = true;

            // That's a Queue!! So we are First Popping The One we need
            ___message msg = msgs.Dequeue();

            TextObj.text = msg.text;
            pic.sprite = msg.pic;

            // Then we are Tweening to the Desired Size (In This case its 60)
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 60, "time", .2f, "onupdate", "sizeupdate", "ignoretimescale", true));

            // The fade takes 0.4s, twice as long as the 0.2s grow to height 60, so text appears
            // only after the box has mostly opened.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", .4f, "onupdate", "sizeupdate2", "ignoretimescale", true));


            // After 5 seconds "close1" function will be Called by Tween Engine
            iTween.MoveBy(this.gameObject, iTween.Hash("z", 0, "time", 5f, "oncomplete", "close1", "ignoretimescale", true));

        }
    }

    // Size Updater
    void sizeupdate(float val)
    {
        this.box.preferredHeight = val;

        // At a height of 1 or less the first child's Image and Outline are turned off, so the
        // collapsed banner shows no frame.
        if (val <= 1)
        {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Outline>().enabled = false;
        } else {
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Outline>().enabled = true;
        }
    }

    // Alpha Updater
    void sizeupdate2(float val)
    {
        TextObj.color = new Color(txtcolor.r, txtcolor.g, txtcolor.b, val);
        pic.color = new Color(1,1,1, val);
    }



    public void close1()
    {

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", .2f, "onupdate", "sizeupdate2", "ignoretimescale", true));
        // This runs straight after the fade-out starts, not after it ends, so the next message's
        // text is swapped in while the old one is still fading.
        close();
    }


    public void close()
    {
        // If There are The Messages
        if (msgs.Count > 0)
        {

            // Pop The New One
            ___message msg = msgs.Dequeue();

            TextObj.text = msg.text;

            pic.sprite = msg.pic;

            // No Resizing In Here
           
            //Set The Color Alpha to 1
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", .4f, "onupdate", "sizeupdate2", "ignoretimescale", true));

            // Close it in 5 Seconds
            iTween.MoveBy(this.gameObject, iTween.Hash("z", 0, "time", 5f, "oncomplete", "close1", "ignoretimescale", true));
        }
        else
        {
            // Tween It back to 0 In This Time 
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 60, "to", 0, "time", .2f, "onupdate", "sizeupdate", "ignoretimescale", true));

            // Ready for new messages
            inprog = false;

        }
    }

    public static void NewMessage(Sprite img, string txt, bool defpic)
    {
        ___message msg = new ___message();
        msg.text = txt;

        msg.pic = img; 

        if (defpic) {
            // When defpic is true, img is ignored and the default sprite is used.
            msg.pic = me.defpic;
        }

        // This uses the static me, which is set only in OnEnable, so a banner must be enabled
        // before any message is queued.
        me.msgs.Enqueue(msg);
    }
}

public class ___message
{


    public Sprite pic;
    public string text;

}
