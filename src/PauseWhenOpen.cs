/*
 * Keeps game time paused while this object is active: it pauses on enable, forces speed 0 every
 * frame, and resumes on disable.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;

public class PauseWhenOpen : MonoBehaviour
{
   void OnEnable()
    {
        SpeedControls.pause();
    }

    void Update()
    {
        SpeedControls.ChangeSpeeda(0);
    }

    void OnDisable()
    {
        SpeedControls.resume();
    }
}
