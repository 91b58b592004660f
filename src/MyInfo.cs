/*
 * Static fields that hold the player's identity, money, location, zone and table state, plus bonus
 * data in GameInfo. They live on the types rather than the component, so they last across scene
 * loads. Login starts as "Login", Pin and tableBuyInAmt start empty, and the bonus card arrays
 * stay null until they are assigned.
 */
using UnityEngine;

public class MyInfo : MonoBehaviour
{
    public static string My_Name;
    public static string My_UserName;
    public static string My_ID;
    public static string DealerCreated_Time;
    public static string CurrentDealer, Login = "Login";

    public static double MyAmount;
    public static double UserAmount;

    public static float latitude;
    public static float longitude;
    public static int level;
    public static bool switched = false;

    public static string CurrentZone;
    public static string GameTableName;
    public static string r_UserId;
    public static string r_Otp;
    public static int My_UserID;
    public static string gameId;

    public static int clientID;
    public static string Pin = string.Empty;

    public static bool isPrivateTable = false;
    public static string tableBuyInAmt = string.Empty;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
public class GameInfo
{
    public static double classicBonusAmount;
    public static double phutiKismatBonusAmount;
    public static string[] classicBonusCards;
    public static string[] phutiKismatBonusCards;
}
