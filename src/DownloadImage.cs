/*
 * Loads images from URLs onto a material or a UI Image by running the download as a coroutine on
 * CommonMono.instance, which must exist before either class is constructed. ToMaterial first looks
 * the URL up in the shared downloadedImages cache and skips the request on a hit. ToUIImage always
 * downloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownloadImage
{
	public class ToMaterial {

		public Texture2D tex = new Texture2D(1,1);
		public Material _mat;

		public ToMaterial(string url,Material mat)
		{
			_mat = mat;

			if(downloadedImages.ContainsKey(url))
			{
				tex = downloadedImages[url];
				Load ();
			}
			else
			{
				CommonMono.instance.StartCoroutine (Loading (url));
			}
		}

		
		IEnumerator Loading(string url)
		{
			WWW req = new WWW (url);

			yield return req;

			// On an error Load is not called, so the target keeps its current texture or sprite.
			if(string.IsNullOrEmpty(req.error))
			{
				req.LoadImageIntoTexture (tex);
				Load ();
			}
			req.Dispose ();
		}

		void Load()
		{
			_mat.mainTexture = tex;
		}
	}

	public class ToUIImage {

		private Image uiImg;
		public Texture2D tex = new Texture2D(1,1);

		public ToUIImage(string _url, Image _uiImg)
		{
			uiImg = _uiImg;
			CommonMono.instance.StartCoroutine (Loading (_url));
		}


		IEnumerator Loading(string url)
		{
			WWW req = new WWW (url);
			yield return req;
			if(string.IsNullOrEmpty(req.error))
			{
				req.LoadImageIntoTexture (tex);
				Load ();
			}
			req.Dispose ();
		}

		void Load()
		{
			// The sprite covers the whole downloaded texture with a centred pivot. A disabled
			// Image is switched on so the picture shows.
			uiImg.sprite = Sprite.Create (tex,new Rect(0,0, tex.width, tex.height),new Vector2(0.5f,0.5f));
			if(uiImg.enabled == false)
			{
				uiImg.enabled = true;
			}
		}
	}

	public static Dictionary<string, Texture2D> downloadedImages = new Dictionary<string, Texture2D>();
}
