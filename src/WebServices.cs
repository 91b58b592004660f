/*
 * Holds web service endpoint strings as static fields, with baseUrl built from SFS.databaseAddress
 * when the class initializes. The first group are bare service names. The last five are full URLs
 * joined to baseUrl at that same moment, so later changes to baseUrl do not reach them.
 */
using UnityEngine;

public class WebServices : MonoBehaviour
{


    void OnEnable()
    {

    }


    public static string baseUrl = "https://" + SFS.databaseAddress + "/index.php/Web_service/";
    public static string getPriceService = "getprice";
    public static string saveService = "buyproperty";
    public static string getPlayerProperty = "getprop";
    public static string getWinnerPlayerBonus = "getbonusof";
    public static string sendBonusResponse = "addbonus";
    public static string passEncrypt = "new_passwordency";
    public static string changePassword = baseUrl + "changepassword";
    public static string registerUser = baseUrl + "registration";
    public static string confirmotp = baseUrl + "confirmotp";
    public static string forgotPasswword = baseUrl + "forgotpassverify";
    public static string getversion = baseUrl + "getversion";
}
