/*
 * Holds one year of PR spending as five parallel arrays of twelve monthly amounts, and sums them
 * by month, by category or for the whole year.
 */
using UnityEngine;
using I2.Loc;
using DG.Tweening;

public class PRService : MonoBehaviour
{
    public int year;
    
    public float[] conventions = new float[12];
    public float[] brand = new float[12];
    public float[] fanservices = new float[12];
    public float[] games = new float[12];
    public float[] hardware = new float[12];

    public float GetMonthTotal(int num)
    {
        return conventions[num] + brand[num] + fanservices[num] + games[num] + hardware[num];
    }

    /// <summary>
    /// num picks the category: 0 conventions, 1 brand, 2 fanservices, 3 games, 4 hardware. All
    /// twelve months are summed, including ones not yet reached. Any other num leaves target as a
    /// fresh zero array, so the result is 0.
    /// </summary>
    public float GetYearToDate(int num)
    {
        float total = 0;

        float[] target = new float[12];
        switch (num)
        {
            case 0:
                target = conventions;
                break;
            case 1:
                target = brand;
                break;
            case 2:
                target = fanservices;
                break;
            case 3:
                target = games;
                break;
            case 4:
                target = hardware;
                break;
        }

        for (int i = 0; i < 12; i++)
        {
            total += target[i];
        }

        return total;
    }

    public float GetYearTotal()
    {
        float total = 0;

        for (int i = 0; i < 12; i++)
        {
            total += conventions[i] + brand[i] + fanservices[i] + games[i] + hardware[i];
        }
        return total;
    }
}
