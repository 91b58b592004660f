/*
 * Shows one theme choice at a time among this object's children, leaving child 0 switched on.
 * Enabling resets the view to children 0 and 1 visible. ActivateMenuElement switches to another
 * child and saves the choice for the current user.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour {


	void OnEnable()
	{
        whenScriptsStart();
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void whenScriptsStart()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if(i == 0)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }
            else if(i == 1)
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void ActivateMenuElement(int item)
    {
        transform.GetChild(item).gameObject.SetActive(true);

        for (int i = 1; i < transform.childCount; i++)
        {
            if (i != item)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // The child index minus one is saved as both the background and table sprite index, under
        // keys prefixed with the user name; item 3 stores 2.
        PlayerPrefs.SetInt(LoadGetUserDetailData.userName + ".BGSprite", item - 1);
        PlayerPrefs.SetInt(LoadGetUserDetailData.userName + ".TableSprite", item - 1);
    }
}
