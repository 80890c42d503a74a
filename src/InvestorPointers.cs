/*
 * Row component holding a row's texts and button; clicked forwards the row's index, side and value
 * to the active InvestorManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InvestorPointers : MonoBehaviour
{
    public TextMeshProUGUI[] textobj; //0 name 1 percent 2 value
    public Button btn;
    public TextMeshProUGUI btntextobj;

    public float val;

    public int mynum = -1;
    public bool onleft = true;

    public void clicked()
    {
        InvestorManager.me.buttonpressed(mynum,onleft,val);
    }

}
