/*
 * Collects every T component on the descendants of a transform, depth first, leaving out the
 * transform itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComponentsInChildren<T> {
	
	public List<T> comps = new List<T>();

	public ComponentsInChildren(Transform t)
	{
		comps.Clear();
		ProcessTransform (t);
	}

	public void ProcessTransform(Transform tx)
	{
		for (int i = 0; i < tx.childCount; i++) {
			// A child's descendants are added before the child, so a chain A→B→C under the root
			// yields [C, B, A].
			if (tx.GetChild (i).childCount > 0)
				ProcessTransform (tx.GetChild (i));

			T comp = tx.GetChild (i).GetComponent<T> ();

			if (comp != null) {
				comps.Add (comp);
			}
		}
	}

}
