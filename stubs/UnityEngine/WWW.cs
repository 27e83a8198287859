// Stand-in for Unity's UnityEngine.WWW, AssetBundle and Caching (engine stand-in; no Unity here): real fetches, empty bundles.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine {
	// The fetch is done when the object is made (file:// or http(s)://), so isDone is true at once.
	public sealed class WWW : IDisposable {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		byte[] data;
		bool bundle;

		public WWW(string url) {
			this.url = url;
			try {
				if (url != null && url.StartsWith("file://")) data = File.ReadAllBytes(url.Substring(7));
				else if (url != null && (url.StartsWith("http://") || url.StartsWith("https://"))) {
					HttpResponseMessage r = http.GetAsync(url).GetAwaiter().GetResult();
					if (r.IsSuccessStatusCode) data = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					else error = (int)r.StatusCode + " " + r.ReasonPhrase;
				} else error = "Malformed URL: '" + url + "'";
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url) { bundle = true }; }

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		// Bundle contents cannot be read here: a downloaded bundle comes out empty.
		public AssetBundle assetBundle { get { return bundle && error == null ? new AssetBundle { objName = System.IO.Path.GetFileName(url) } : null; } }
		public void Dispose() { data = null; }
	}

	public sealed class AssetBundle : Object {
		public Object mainAsset { get { return null; } }
		public Object[] LoadAll() { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching {
		public static bool CleanCache() { return true; }
	}
}
