/*
 * Holds a single static amount that any script can read or write.
 */
using UnityEngine;

public class LoadQuickMatchRequestData : MonoBehaviour
{
    public static double amount;
}
