/*
 * Static fields for a user's name, avatar, money balances, bonus amounts and cards, and status,
 * readable anywhere without an instance.
 */
using UnityEngine;


public class LoadGetUserDetailData : MonoBehaviour
{
    public static bool dbResult;
    public static string userName, user_avtar;
    public static double real_money, game_money, classicBonusAmt, phutikismatBonusAmt;
    public static string classicBonusCards, phutiKismatBonusCards;
    public static int databaseGameStatus;
    public static string message;    
}
