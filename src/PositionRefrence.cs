/*
 * Resolves to the assigned transform's world position, or to the fixed point when no transform is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class PositionRefrence {

	public	Vector3 point;
	public	Transform transform;

	public	Vector3 value
	{
	    get
		{
			if(transform == null)
				return point;
			return transform.position;
		}
	}
}
