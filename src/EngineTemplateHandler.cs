/*
 * Engine choice button. On select it sends its engine number and header text to
 * CreateAGamePanelHander, or to publisherCreateAGamePanelHandler when ispublisher is set.
 */
using UnityEngine;
using TMPro;

public class EngineTemplateHandler : MonoBehaviour
{
   public TextMeshProUGUI Header;
   public TextMeshProUGUI[] textObj;
   public int myenginenum = 0;
   public bool ispublisher = false;
    public void EngineSelect()
    {
        if(ispublisher==false)
        {
            CreateAGamePanelHander.EngineSelected(myenginenum, Header.text);
        }
        else
        {
            publisherCreateAGamePanelHandler.EngineSelected(myenginenum, Header.text);
        }
    }
}
