using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.SceneManagement;
using TMPro;
using DragonBones;
using Kino;
/// <summary>
/// Tests usd in development to see what requirements are needed to have certain scores and such
/// </summary>
public class ScoreandMoneyTestTool : MonoBehaviour
{
    public _main globs;
    /// <summary>
    /// Both arrays hold ten ascending thresholds.
    /// </summary>
    int[] statreqs = new int[10] { 200, 400, 650, 900, 1250, 1600, 2050, 2500, 3000, 4000 };
    int[] techreqs = new int[10] { 20, 50, 80, 130, 170, 235, 300, 400, 600, 850 };
    void Start()
    {
    }

    public void test()
    {
        // Refetches the globals on each call instead of keeping the inspector value.
        globs = _main.vars();
    }
}
