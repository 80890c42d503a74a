/*
 * Reports whether more than one of its points has arrived, recounting at most once per second and
 * otherwise returning the answer cached from the last count.
 */
using UnityEngine;

public class GroupPoint : MonoBehaviour
{
    public int people;
    public int myid;
    public point[] points;
    public bool last;
    public float lasttime;

    public bool talk()
    {
        if (Time.time - lasttime <= 1f)
            return last;

        int arrivedCount = 0;
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i].arrived)
                arrivedCount++;
        }
        lasttime = Time.time;

        last = arrivedCount > 1;
        return last;
    }
}
