/*
 * Makes sure the shared SFS backend exists whenever this component is enabled, by reading
 * SFS.current.
 */
using UnityEngine;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine.SceneManagement;

public class SFSManager : MonoBehaviour {
	
	void OnEnable()
	{
		if(SFS.current == null)
		{
			SFS.GenerateSFSObject();
		}
	}
}
