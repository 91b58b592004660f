/*
 * A side pot on the table (Teen_Patti.HandleSidePot): the Text of its amount and the position it
 * moves to.
 */
using UnityEngine;
using UnityEngine.UI;

public class sidePotManager : MonoBehaviour
{
    public Text sidePotText;
    public Transform sidePot_Pos_;
}
