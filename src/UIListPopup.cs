/*
 * Component with private references to an item prefab, a template prefab and a ScrollRect; its
 * OnEnable has no body.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIListPopup : MonoBehaviour {

    // Reference to the child item Prefab, to be dynamically created
    Transform itemPrefab;
	Transform templatePrefab;

    // Reference to the ScrollRect where dynamically created Items are placed
    ScrollRect itemListScrollReCt;

	void OnEnable()
	{
		
	}
}
