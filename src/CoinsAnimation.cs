/*
 * On each enable, unless Teen_Patti.winner_ is set, flies each coin from StartPos to its matching
 * EndPos and hides it on arrival, then clears the flag so that it skips only one run.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsAnimation : MonoBehaviour
{

	public GameObject[] Coins;
	public Transform StartPos;
	public Transform[] EndPos;
	public float delay;

	void OnEnable()
	{
		if (!Teen_Patti.winner_) {
			for (int i = 0; i < Coins.Length; i++) {
				if (Coins [i] != null) {
					Animations.Instance.Animation (Coins [i], StartPos.transform.position, EndPos [i].transform.position, Vector3.one, Vector3.one, Vector3.zero, Vector3.zero, delay, false);
				}
			}	
		}
		Teen_Patti.winner_ = false;
	}

		
}
