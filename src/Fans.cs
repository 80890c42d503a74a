/*
 * Data-only component holding a genre number and three fanAge values.
 */
using UnityEngine;

public class Fans : MonoBehaviour
{
    public int genre;
    public float[] fanAge = new float[3];
}
