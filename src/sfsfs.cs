/*
 * Empty component with a private static string and Start and Update methods that do nothing.
 */
using UnityEngine;

public class sfsfs : MonoBehaviour {
	static string sampleText = "xyxyxy";
	void Start () {
	
	}
	
	void Update () {
	}
}
