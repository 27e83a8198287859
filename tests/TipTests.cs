using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The TipManager of a dungeon level's UI: tips slide into a corner, stay their time or until tapped.
public class TipTests : GameTest {
	const string Mana = "Tip Right Bottom: Mana comes back over time.", Gold = "Tip Right Top: Your gold is running low!";
	const string Wheel = "Tip Left Bottom: Spin the wheel to pick a minion.", Speed = "Tap the speed button to play faster.";
	static TipManager Tips { get { return GameObject.Find("Tips").GetComponent<TipManager>(); } }
	static TweenPosition[] Corners { get { return Tips.GetComponentsInChildren<TweenPosition>(); } }
	static string Text(TweenPosition t) { return t.name + ": " + t.GetComponentInChildren<UILabel>().text; }
	static TweenPosition Open { get { return Corners.SingleOrDefault(t => t.tweenFactor > 0f); } }

	static void Level() {
		Boot();
		LoadLevel1(2);
	}

	static void Start() { Assert.True(UICamera.Click(GameObject.Find("Dungeon UI/StartPause"))); }

	// Runs until the given game time, noting each tip as its corner starts to slide in.
	static List<string> Watch(float until) {
		List<string> shown = new List<string>();
		HashSet<TweenPosition> open = new HashSet<TweenPosition>();
		EngineHost.RunUntil(() => {
			foreach (TweenPosition t in Corners) {
				if (t.tweenFactor > 0f && open.Add(t)) shown.Add(Text(t));
				if (t.tweenFactor == 0f) open.Remove(t);
			}
			return Time.timeSinceLevelLoad >= until;
		});
		return shown;
	}

	[Fact]
	public void ATipShowsOnItsTimerInItsCornerAndHidesAfterItsTimeOrOnATap() {
		Level();
		Tips.genericTipDelay = 7f;
		string[] generic = Tips.genericTips.Select(t => t.tip).ToArray();
		Start();
		Assert.True(UICamera.Click(GameObject.Find("Dungeon UI/Speed Faster")));
		Assert.True(UICamera.Click(GameObject.Find("Dungeon UI/Speed Slower")));

		// Mana below 50 at the start: its tip, tapped away at once.
		EngineHost.RunSeconds(1f);
		Assert.Equal(Mana, Text(Open));
		UICamera.Click(Open.gameObject);
		EngineHost.RunSeconds(0.6f);
		Assert.Null(Open);

		// The generic tip comes on the timer, stays its five seconds and slides back.
		Assert.Empty(Watch(6.9f));
		EngineHost.RunSeconds(0.7f);
		TweenPosition corner = Open;
		Assert.Contains(corner.GetComponentInChildren<UILabel>().text, generic);
		Assert.Equal(1f, corner.tweenFactor);
		EngineHost.RunSeconds(4.8f);
		Assert.Same(corner, Open);
		EngineHost.RunSeconds(0.8f);
		Assert.Equal(0f, corner.tweenFactor);
	}

	[Fact]
	public void EachEventTipShowsOnceInItsCornerAndNoneAfterTheLevelEnds() {
		Level();
		bool finished = false;
		Messenger.AddListener("LevelFinished", () => finished = true);
		Start();
		EngineHost.RunSeconds(1f);
		Messenger<GameObject>.Broadcast("ShowPopup", GameObject.Find("Popup Menu").transform.GetChild(0).gameObject);

		// The mana tip tapped away early takes its timer along: the wheel tip after it stays its full five seconds.
		Assert.Equal(Mana, Text(Open));
		UICamera.Click(Open.gameObject);
		Assert.True(EngineHost.RunUntil(() => Open != null && Text(Open) == Wheel && Open.tweenFactor == 1f, 60));
		float opened = Time.time;
		Assert.True(EngineHost.RunUntil(() => Open == null, 300));
		Assert.True(Time.time - opened >= 5f);

		// Mana and gold keep changing, yet each tip shows once; the speed tip waited its turn, in a drawn corner.
		List<string> shown = Watch(30f);
		Assert.EndsWith(": " + Speed, shown[0]);
		Assert.Equal(new[] { Gold }, shown.Skip(1));
		Assert.DoesNotContain("Error: Unknown alignment", string.Join("\n", EngineHost.Log));

		// The mobs carried the gold away: the level ended, and no generic tip shows after it.
		Assert.True(finished);
		Assert.Empty(Watch(40f));
		Assert.Null(Open);
	}

	[Fact]
	public void NoTipShowsWhenTipsAreOff() {
		AISPlayerPrefs.SetBool("ShowTips", false);
		Level();
		Tips.genericTipDelay = 7f;
		Start();
		Messenger<GameObject>.Broadcast("ShowPopup", GameObject.Find("Popup Menu").transform.GetChild(0).gameObject);
		Assert.Empty(Watch(16f));
	}
}
