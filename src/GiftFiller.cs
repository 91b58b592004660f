using UnityEngine;
using UnityEngine.UI;

public class GiftFiller : MonoBehaviour {

    public float WaitTime;

    void OnEnable()
    {
        gameObject.GetComponent<Image>().fillAmount = 1;
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.GetComponent<Image>().fillAmount -= 1/(WaitTime) * Time.deltaTime;
    }
}
