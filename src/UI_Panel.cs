/*
 * Switches between a panel's child views. By default children 0 and 1 are shown, and child 0 stays
 * on. Enabling resets to that default, ActivateMenuItem shows one child from index 1 up and hides
 * the rest, and WhenBackButtonCall resets the children before hiding the whole panel.
 */
using UnityEngine;

public class UI_Panel : MonoBehaviour
{

    void OnEnable()
    {
        WhenScriptsGetEnable();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void WhenScriptsGetEnable()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            if (i == 0 || i == 1)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            else
               if (i != 0 || i != 1)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void ActivateMenuItem(int itemIndex)
    {
        // The loop starts at 1, so child 0 never changes; itemIndex 0, or one past the last child,
        // leaves every child from 1 up hidden.
        for (int i = 1; i < gameObject.transform.childCount; i++)
        {
            if (i != itemIndex)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    public void WhenBackButtonCall(bool goBack)
    {
        if (goBack == true)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (i == 0)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    Debug.Log(" Child Name Condition 1 :  " + i);
                }
                else
                    if (i == 1)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    Debug.Log(" Child Name Condition 2 : " + i);
                }
                else
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                    Debug.Log(" Child Name Condition 3 : " + i);
                }
            }
            // Children are reset before the panel turns off, and OnEnable resets them again, so
            // the panel reopens in its default state. A false argument does nothing.
            gameObject.SetActive(false);
            Debug.Log("Disabling Main Object");
        }
    }
}
