/*
 * Drains the fill of this object's Image from full to empty over WaitTime seconds, and refills it
 * on enable or when StartAnnimation is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillImage : MonoBehaviour {

    /// <summary>
    /// Static, so every FillImage shares one wait time.
    /// </summary>
    public static  float WaitTime;

    public GameObject TimerOut;

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<Image>().fillAmount = 1.0f;
	}

    void OnEnable()
    {
        gameObject.GetComponent<Image>().fillAmount = 1.0f;
    }

    // Update is called once per frame
    void Update ()
    {
        // Each frame removes deltaTime/WaitTime. With WaitTime 10 at 50 fps that is 0.002 per
        // frame.
        gameObject.GetComponent<Image>().fillAmount -= 1.0f / WaitTime * Time.deltaTime;
        if (gameObject.GetComponent<Image>().fillAmount == 0)
        {
            return;
        }
    }

    public void StartAnnimation()
    {
        gameObject.GetComponent<Image>().fillAmount = 1.0f;
    }
}
