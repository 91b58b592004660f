/*
 * Holds a number limited to the range min to max, and writes each assigned value into its Text
 * components using FormattedString.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class uNumber {

	[SerializeField]
	double m_value;
	public bool formatWithCommas = false;
	public bool formatWithK = false;
	public	double min = -9999999;
	public	double max = 9999999;

	public	Text[] textComps = new Text[0];

	public	double value
	{
		get										
		{
			// Clamping on read means a later change to min or max alters the returned value, but
			// the texts refresh only on the next set.
			return System.Math.Clamp(m_value, min, max);
		}
		set 
		{
			m_value = System.Math.Clamp(value, min, max);
			if(textComps != null)
			for(int i = 0; i < textComps.Length; i++)
			{
				if(textComps != null)
					textComps[i].text = FormattedString.FromDouble(m_value, formatWithCommas, formatWithK);
			}
		}
	}
}
