using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using I2.Loc;

public class SaleManager : MonoBehaviour
{
    public void gameSales()
    {
        #if UNITY_SWITCH && !UNITY_EDITOR
        int rando = Random.Range(1, 6);
        if (rando < 2)
        {
            DEBUGModeAPIManager.APIsetSale(1);
        }
        else if (rando >= 2 && rando < 4)
        {
            DEBUGModeAPIManager.APIsetSale(2);
        }
        else if (rando >= 4)
        {
            DEBUGModeAPIManager.APIsetSale(3);
        }
        #endif
    }
}
