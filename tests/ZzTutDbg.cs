using System.Linq;
using UnityEngine;
using Xunit;
public class ZzTutDbg : GameTest {
	[Fact]
	public void Dbg() {
		Boot();
		GameManager.Instance.LoadLevelSelected("Tutorial");
		EngineHost.RunUntil(() => TutorialManager.Instance != null, 300);
		EngineHost.RunFrames(3);
		var f = typeof(TutorialManager).GetField("steps", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		var l = (System.Collections.Generic.List<TutorialStep>)f.GetValue(TutorialManager.Instance);
		Assert.Fail(string.Join(",", l.Select(s => s.name)) + " | " + string.Join(",", GameObject.Find("UI Root (2D) - Tutorial").transform.Cast<Transform>().Select(t => t.name)));
	}
}
