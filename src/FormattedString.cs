/*
 * Formats numbers for display and converts text to sentence case.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class FormattedString
{
	public static string FromDouble(double number, bool useCommas = false, bool useK = false)
	{
		if(useK)
		{
			// Only values above 999 are divided and suffixed, so 1500 becomes "1.5K", 999 stays
			// "999", and negative values never get K.
			if(number > 999d)
			{
				number /= 1000d;
			}
			else
				useK = false;
		}

		string formattedNumberString;

		if(useCommas)
		{
			// Whole values get no decimals and others get one, so 12000 with K gives "12K". The N
			// formats add culture group separators.
			if(number % 1 == 0)
				formattedNumberString = number.ToString("N0");
			else
				formattedNumberString = number.ToString("N1");
		}
		else
		{
			if(number % 1 == 0)
				formattedNumberString = number.ToString("F0");
			else
				formattedNumberString = number.ToString("F1");
		}

		if(useK)
			formattedNumberString += "K";

		return formattedNumberString;
	}

	public static string ToSentenceCase(string text) {
		// Lowercases all text, then uppercases the first letter and any character after ., ?, ! or
		// : plus whitespace, so "HI. yOU" becomes "Hi. You".
		string lowerText = text.ToLower();
		Regex regex = new Regex(@"(^[a-z])|[?!.:]\s+(.)",
			RegexOptions.ExplicitCapture);
		return regex.Replace(lowerText, delegate(Match match) { return match.Value.ToUpper(); });
	}
}
