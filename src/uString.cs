/*
 * Holds a string and copies each assigned value into every attached Text. Reading only returns the
 * stored value.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class uString {

	[SerializeField]
	string m_value = string.Empty;
	public	Text[] textComps = new Text[0];

	public	string value
	{
	    get { return m_value; }
		set {
			m_value = value;
			if(textComps != null)
			for(int i = 0; i < textComps.Length; i++)
			{
				if(textComps != null)
					textComps[i].text = m_value;
			}
		}
	}
}
