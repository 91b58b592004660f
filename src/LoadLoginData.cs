/*
 * Static account values such as user id, avatar, balance, level, prices, bonus cards and status,
 * shared across scripts without an instance; clientId starts at 1.
 */
using UnityEngine;

public class LoadLoginData : MonoBehaviour
{
    public static int clientId = 1;
    public static int userId;
    public static string userAvtar;
    public static double currentBalance;
    public static int currentLevel;
    public static double dealerPrice, themePrice, tipAmount, classicBonusAmt, phutikismatBonusAmt;
    public static string[] classicBonusCards, phutiKismatBonusCards;
    public static int databaseGameStatus;
    public static bool loginStatus;

    public static string message;
}
