/*
 * A singleton that tweens an object's position, scale and rotation at the same time by starting
 * three coroutines. Each coroutine activates the object, creates an Interpolate tween lasting
 * delay seconds, waits that long, and then sets the object active or inactive according to
 * visibleAfterTarget. Instance is set in OnEnable, so callers must run only after this component
 * is enabled. A new call on an object stops the coroutines of its last call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Animations : MonoBehaviour
{
	/// <summary>
	/// Holds the most recently enabled instance.
	/// </summary>
	public static Animations Instance;

	/// <summary>
	/// Each call overwrites these, so they hold only the latest tweens.
	/// </summary>
	Interpolate.Position posAnim;
	Interpolate.Scale scaleAnim;
	Interpolate.Eulers eulersAnim;

	/// <summary>
	/// The coroutines of the latest call on each object, which a new call on that object stops.
	/// </summary>
	Dictionary<GameObject, IEnumerator[]> running = new Dictionary<GameObject, IEnumerator[]>();

	void OnEnable()
	{
		Instance = this;
	}

	/// <summary>
	/// delay is both the tween length and the wait before the final visibility is set; with delay
	/// 0.5 and visibleAfterTarget false, the object shows at once and hides after 0.5 seconds.
	/// </summary>
	public void Animation(GameObject go, Vector3 source, Vector3 dest, Vector3 startScale, Vector3 endScale,Vector3 startAngle,Vector3 endAngle,float delay,bool visibleAfterTarget = false)
	{
		if (go != null) {
			IEnumerator[] older;
			if (running.TryGetValue (go, out older))
				foreach (IEnumerator routine in older)
					StopCoroutine (routine);
			running [go] = new IEnumerator[] {
				PositionTransform (go, source, dest, delay, visibleAfterTarget),
				ScaleGameObject (go, startScale, endScale, delay, visibleAfterTarget),
				EulerGameObject (go, startAngle, endAngle, delay, visibleAfterTarget) };
			foreach (IEnumerator routine in running [go])
				StartCoroutine (routine);
		}
	}


	IEnumerator PositionTransform(GameObject go,Vector3 SourcePosition, Vector3 TargetPosition, float delay,bool visibleAfterTarget) 
	{
		Debug.Log ("CardAnimations     -----    Animation.......");
		go.SetActive (true);
		posAnim = new Interpolate.Position (go.transform, SourcePosition, TargetPosition, delay, false);
	
		yield return new WaitForSeconds (delay);
		// All three coroutines set the same final state, so their order of finishing does not
		// matter.
		go.SetActive (visibleAfterTarget);
	}

	IEnumerator ScaleGameObject(GameObject go,Vector3 startScale, Vector3 endScale, float delay,bool visibleAfterTarget) 
	{
		go.SetActive (true);
		scaleAnim = new Interpolate.Scale (go.transform, startScale, endScale, delay);

		yield return new WaitForSeconds (delay);
		go.SetActive (visibleAfterTarget);
	}

	IEnumerator EulerGameObject(GameObject go,Vector3 startAngle, Vector3 endAngle, float delay,bool visibleAfterTarget) 
	{
		go.SetActive (true);
		eulersAnim = new Interpolate.Eulers (go.transform, startAngle, endAngle, delay, false);

		yield return new WaitForSeconds (delay);
		go.SetActive (visibleAfterTarget);
	}
}
