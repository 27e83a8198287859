/*
 * Downloads news newer than the last item viewed and passes the text to listeners. Start appends
 * the saved item id to the URL and begins the request. ProcessWWW waits for the reply, parses its
 * JSON, keeps the reply's id in memory and broadcasts the news text. The id is written to prefs
 * only when a NewsViewed message arrives, so news that was not viewed is fetched again on the next
 * run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System;
using Unibill.Impl;

public class NewsFetcher : MonoBehaviour {
	int lastItemId;
	[SerializeField] string url = "http://games.example/shadowknight/news/";
	void Awake() {
		Messenger.AddListener("NewsViewed", SaveLastItemId);
	}

	void OnDestroy() {
		Messenger.RemoveListener("NewsViewed", SaveLastItemId);
	}
	// Use this for initialization
	void Start () {
		WebAsync webAsync = new WebAsync();
		WebRequest request;
		try{
			lastItemId = GetLastItemId();
			url += lastItemId;
			Debug.Log("NewsFetcher url is " + url);
			System.Uri u=new System.Uri(url);
			request = System.Net.WebRequest.Create(u);
		}
		catch(System.Exception e)
		{
			// If exceptions get caught here, then we never reach the
			// state-machine.
			Debug.LogError("Got an error in web request: "+e);
			// A failure while building the request is logged, and the fetch is dropped before any
			// coroutine starts.
			return;
		}
		StartCoroutine(ProcessWWW(webAsync, request));
	}



	IEnumerator ProcessWWW (WebAsync webAsync, WebRequest webRequest) {
		StartCoroutine(webAsync.GetResponse(webRequest));
		// Polls once per frame until WebAsync, which runs in its own coroutine, reports that it is
		// done.
		while (!webAsync.isResponseCompleted) {
			yield return null;
		}
		RequestState result = webAsync.requestState;
		if(!string.IsNullOrEmpty(result.errorMessage)) {
			Debug.Log(result.errorMessage);
			yield break;
		}
		List<object> newsItems = null;
		var readStream = new StreamReader(result.webResponse.GetResponseStream());
		string json = readStream.ReadToEnd();
		readStream.Close();
		result.webResponse.Close();
		// A blank body skips parsing. newsItems then stays null, so nothing is broadcast and
		// lastItemId keeps its stored value.
		if(json.Trim().Length > 0) {
			Dictionary<string, object> map = (Dictionary<string, object>)MiniJSON.jsonDecode(json);
			// Parse trouble is detected through MiniJSON's last error index. Any index above -1
			// stops the coroutine before the map is read.
			if(MiniJSON.getLastErrorIndex() > -1) {
				Debug.LogError("Problem with news stream: "+MiniJSON.getLastErrorSnippet());
				yield break;
			}
			newsItems = (List<object>)map["news"];
			string id = map["id"].ToString();
			lastItemId = Int32.Parse(id);
		}
		if(newsItems != null) {
			StringBuilder msg = new StringBuilder();
			// Each item is followed by a blank line, and the message is sent only if some
			// non-whitespace text remains.
			for(int i=0; i<newsItems.Count; i++) {
				msg.AppendLine(newsItems[i].ToString());
				msg.AppendLine();
			}
			if(msg.ToString().Trim().Length > 0)
				Messenger<string>.Broadcast("NewsDownloaded", msg.ToString());// Pass around string
		}
	}

	int GetLastItemId() {
        return AISPlayerPrefs.GetInt("NewsId");
	}

	/// <summary>
	/// Saves whatever id is in memory at that moment. If NewsViewed arrives before the fetch
	/// finishes, the previously stored id is written again.
	/// </summary>
	void SaveLastItemId() {
        AISPlayerPrefs.SetInt("NewsId", lastItemId);
	}
}
