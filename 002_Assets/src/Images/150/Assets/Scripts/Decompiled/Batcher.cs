/*
 * Adds days to a date only when check XOR key equals 122; otherwise the call never returns.
 */
using UnityEngine;
using System;

public class Batcher : MonoBehaviour
{
    internal static DateTime AddDaysChecked(ref DateTime date, double days, int key, int check)
    {
        // For example, key 5 and check 127 give 5 ^ 127 = 122, so the call proceeds.
        if ((check ^ key) != 122)
        {
            while (true)
            {
            }
        }
        // AddDays returns a new DateTime, so the date passed by ref is left unchanged.
        return date.AddDays(days);
    }
}
