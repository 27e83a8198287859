/*
 * Tests run a local HttpListener that answers every request with one fixed body, load the main
 * scene, and point its NewsFetcher at that server before it fetches. The server records each
 * request path, so a test can check which news id was asked for. Wait pumps engine frames while
 * the reply arrives on a listener thread. One test checks the label text, the flash and the stored
 * id after a click. The other checks that an empty body or a refused connection leaves the label
 * empty and broadcasts nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// News fetched over HTTP from a server on 127.0.0.1 that the test runs.
public class NewsTests : GameTest {
	// Records each asked path, then answers with one body; at most 10 requests, stopped on Dispose.
	sealed class NewsServer : IDisposable {
		readonly HttpListener listener = new HttpListener();
		readonly byte[] body;
		public readonly List<string> Paths = new List<string>();
		public readonly string Url;

		public NewsServer(string json) {
			// Port 0 makes the OS pick a free port; the probe is stopped so the HttpListener can
			// take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			// HttpListener prefixes must end in a slash; requests such as /news/0 fall under this
			// prefix.
			Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/news/";
			probe.Stop();
			body = Encoding.UTF8.GetBytes(json);
			listener.Prefixes.Add(Url);
			listener.Start();
			listener.BeginGetContext(Answer, null);
		}

		void Answer(IAsyncResult result) {
			HttpListenerContext context;
			// After Dispose closes the listener, the pending callback still fires and
			// EndGetContext throws, so the callback just returns.
			try { context = listener.EndGetContext(result); } catch (Exception) { return; }
			// Answer runs on a pool thread while the test reads Count, hence the lock. After the
			// 10th path is added, Count is no longer below 10, so no 11th request is accepted.
			lock (Paths) {
				Paths.Add(context.Request.Url.AbsolutePath);
				if (Paths.Count < 10) listener.BeginGetContext(Answer, null);
			}
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		public int Count { get { lock (Paths) return Paths.Count; } }

		public void Dispose() { listener.Close(); }
	}

	/// <summary>
	/// Looked up on each use, because reloading the scene replaces the label object.
	/// </summary>
	static UILabel Label { get { return GameObject.Find("UI Root/News/Label").GetComponent<UILabel>(); } }

	// Loads the main scene and points its fetcher at url before the fetcher starts.
	static void LoadMainScene(string url) {
		Application.LoadLevel(Scenes.MainScene);
		// LoadLevel completes on the next frame; until then FindObjectOfType cannot see the new
		// scene's fetcher.
		EngineHost.Frame();
		((NewsFetcher)UnityEngine.Object.FindObjectOfType(typeof(NewsFetcher))).Set("url", url);
	}

	// Runs frames until done, for at most ms milliseconds of real time (the reply comes on another thread).
	static bool Wait(Func<bool> done, int ms = 10000) {
		Stopwatch clock = Stopwatch.StartNew();
		// The frame cap is int.MaxValue, so only the stopwatch ends the loop. Sleep gives the
		// listener thread time to reply.
		EngineHost.RunUntil(() => {
			if (done()) return true;
			Thread.Sleep(2);
			return clock.ElapsedMilliseconds > ms;
		}, int.MaxValue);
		// Evaluated again, so a timeout returns false.
		return done();
	}

	[Fact]
	public void NewsFillsTheLabelAndFlashesAndReadingItMakesTheNextFetchAskForTheNextId() {
		using (NewsServer server = new NewsServer("{\"news\": [\"Dungeon 5 is open\", \"Double gold\"], \"id\": 5}")) {
			LoadMainScene(server.Url);
			Assert.True(Wait(() => Label.text.Length > 0));
			// With no NewsId stored, the first fetch asks for id 0.
			Assert.Equal("/news/0", server.Paths[0]);
			string nl = Environment.NewLine;
			Assert.Equal("Dungeon 5 is open" + nl + nl + "Double gold" + nl + nl, Label.text);
			TweenAlpha flash = Label.GetComponent<TweenAlpha>();
			Assert.True(flash.enabled);
			EngineHost.RunFrames(10);
			Assert.True(Label.alpha < 1f);
			// The id is stored only once the news is clicked.
			Assert.False(AISPlayerPrefs.HasKey("NewsId"));

			Assert.True(UICamera.Click(GameObject.Find("UI Root/News")));
			Assert.False(flash.enabled);
			Assert.Equal(1f, Label.alpha);
			Assert.Equal(5, AISPlayerPrefs.GetInt("NewsId"));

			LoadMainScene(server.Url);
			// The reload fetches again, now with the id stored by the click.
			Assert.True(Wait(() => server.Count == 2));
			Assert.Equal("/news/5", server.Paths[1]);
		}
	}

	[Fact]
	public void AnEmptyBodyOrAFailedRequestBroadcastsNothing() {
		int broadcasts = 0;
		Messenger<string>.AddListener("NewsDownloaded", text => broadcasts++);
		AISPlayerPrefs.SetInt("NewsId", 3);
		string url;
		using (NewsServer server = new NewsServer(" \n ")) {
			url = server.Url;
			LoadMainScene(url);
			Assert.True(Wait(() => server.Count == 1));
			// A plain half-second pause in which a late broadcast could still arrive.
			Wait(() => false, 500);
			Assert.Equal("/news/3", server.Paths[0]);
		}
		Assert.Equal(0, broadcasts);
		Assert.Equal("", Label.text);
		Assert.False(Label.GetComponent<TweenAlpha>().enabled);

		// The server is gone: the refused request is only logged.
		LoadMainScene(url);
		// The server has been disposed, so its port refuses the connection.
		Assert.True(Wait(() => EngineHost.Log.Any(l => l.Contains("Connection refused"))));
		Assert.Equal(0, broadcasts);
		Assert.True(UICamera.Click(GameObject.Find("UI Root/News")));
		// Clicking with no news loaded leaves the stored id unchanged.
		Assert.Equal(3, AISPlayerPrefs.GetInt("NewsId"));
	}
}
