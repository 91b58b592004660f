/*
 * The slide-out panel of GameRoom's stage notes; GameRoom only holds a reference to it.
 */
using UnityEngine;

public class UISlideOut : MonoBehaviour
{
}
