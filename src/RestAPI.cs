/*
 * Wraps Unity WWW requests in classes whose constructors start the request at once as a coroutine
 * on CommonMono.instance and report through optional callbacks. Get and Post pass on the raw text,
 * and Post<T> parses the body with JsonUtility. SaveStringValue stores one field of a JSON reply
 * in the static savedStrings cache, which GetSavedStringValue reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class RestAPI
{

	public class Get
	{
		private string url;
		private Action<string> successCallback;
		private Action<string> failureCallback;

		public Get(string _url, Action<string> _successCallback = null, Action<string> _failureCallback = null)
		{
			url = _url;
			successCallback = _successCallback;
			failureCallback = _failureCallback;

			CommonMono.instance.StartCoroutine (WWW_Text ());
		}

		IEnumerator WWW_Text()
		{
			WWW req = new WWW(url);

			yield return req;

			// The two checks exclude each other, so at most one callback runs. A null callback is
			// skipped, and if neither is given the reply is dropped.
			if (successCallback != null && string.IsNullOrEmpty (req.error)) {
				successCallback (req.text);
			}

			if (failureCallback != null && !string.IsNullOrEmpty (req.error)) {
				failureCallback (req.error);
			}
		}
	}

	public class Post
	{
		private string url;
		private WWWForm form;
		private Action<string> successCallback;
		private Action<string> failureCallback;

		public Post(string _url, WWWForm _form, Action<string> _successCallback = null, Action<string> _failureCallback = null)
		{
			url = _url;
			form = _form;
			successCallback = _successCallback;
			failureCallback = _failureCallback;

			CommonMono.instance.StartCoroutine (WWW_Text ());
		}

		IEnumerator WWW_Text()
		{
			WWW req = new WWW(url,form);

			yield return req;
			
			if (successCallback != null && string.IsNullOrEmpty (req.error)) {
				successCallback (req.text);
			}

			if (failureCallback != null && !string.IsNullOrEmpty (req.error)) {
				failureCallback (req.error);
			}
		}
	}

	public class Post<T>
	{
		private string url;
		private WWWForm form;
		private Action<T> successCallback;
		private Action<string> failureCallback;

		public Post(string _url, WWWForm _form, Action<T> _successCallback = null, Action<string> _failureCallback = null)
		{
			url = _url;
			form = _form;
			successCallback = _successCallback;
			failureCallback = _failureCallback;

			CommonMono.instance.StartCoroutine (WWW_Text ());
		}

		IEnumerator WWW_Text()
		{

			WWW req = new WWW(url,form);
			yield return req;

			if (successCallback != null && string.IsNullOrEmpty (req.error)) {
				// The body must be JSON whose fields match T's serializable fields, and fields
				// that don't match keep their default values.
				successCallback (JsonUtility.FromJson<T> (req.text));
			}

			if (failureCallback != null && !string.IsNullOrEmpty (req.error)) {
				failureCallback (req.error);
			}
		}
	}

	public class SaveStringValue
	{
		private string url;
		private WWWForm form;
		private string keyToAccess;
		private string keyInResponse;

		public SaveStringValue(string _url, WWWForm _form, string _keyToAccess, string _keyInResponse)
		{
			// A key that is already present, whether its request has finished or is still loading,
			// prevents a second request.
			if (savedStrings.ContainsKey (_keyToAccess)) {
				return;
			} else {
				url = _url;
				form = _form;
				keyToAccess = _keyToAccess;
				keyInResponse = _keyInResponse;
				// The empty placeholder goes in before the request starts, so later callers with
				// the same key return early while it is pending.
				savedStrings.Add (keyToAccess, string.Empty);
				CommonMono.instance.StartCoroutine (WWW_StringVal ());
			}
		}

		IEnumerator WWW_StringVal()
		{
			WWW req = new WWW(url,form);

            yield return req;

			// A failed or empty reply leaves nothing saved, so a later SaveStringValue asks again.
			if (!string.IsNullOrEmpty (req.error) || string.IsNullOrEmpty (req.text)) {
				savedStrings.Remove (keyToAccess);
				yield break;
			}
			JSONNode response = JSON.Parse(req.text);
			// SimpleJSON's ToString puts quotes around string values. So {"coins":"250"} with
			// keyInResponse "coins" yields "250" once every quote character is removed.
			savedStrings [keyToAccess] = response[keyInResponse].ToString().Replace("\"",string.Empty);
		}
	}

	static Dictionary<string, string> savedStrings = new Dictionary<string, string>();
	public static string GetSavedStringValue(string _keyToAccess)
	{
		// Returns the empty string for an unknown key and also for a key whose request has not
		// finished yet.
		if (savedStrings.ContainsKey (_keyToAccess))
			return savedStrings [_keyToAccess];

		return string.Empty;
	}
}
