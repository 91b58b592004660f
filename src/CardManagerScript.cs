/*
 * Holds the card face sprites and the card back, and maps between a card index and its sprite in
 * both directions for callers using the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CardManagerScript : MonoBehaviour {

    public static CardManagerScript instance;

    public Sprite[] CardList;

    public Sprite BackCardSprite;

    void OnEnable()
    {
        try
        {
            instance = this;
        }
        catch(Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public Sprite getCardSprite(int index)
    {
        // The index must lie within 0 to CardList.Length - 1, or the array access throws.
        return CardList[index];
    }

    public int getCardNo(Sprite AssignedSprite)
    {
        // Linear search that returns the first matching index, or -1 if there is none, so
        // getCardNo(getCardSprite(i)) gives back i when all sprites differ.
        for (int i = 0; i < CardList.Length; i++)
        {
            if (AssignedSprite == CardList[i])
            {
                return i;
            }
        }
        return -1;
    }

    public Sprite getBackCardSprite()
    {
        return BackCardSprite;
    }
}
