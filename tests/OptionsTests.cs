/*
 * Tests boot the game, open the options window through its button, and drive its controls with
 * simulated clicks, presses and drags. They then read back player prefs, audio volumes, the
 * localization language and window state. Sliders and the language popup take effect at once, but
 * their prefs are written only when Done closes the panel. The tips toggle writes its pref on each
 * click. The two reset buttons differ in what they delete.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class OptionsTests : GameTest {
	/// <summary>
	/// Looks up paths under the object tagged OptionsWindow; Panel adds the options panel's path in
	/// front.
	/// </summary>
	static GameObject Options(string path) { return GameObject.FindWithTag("OptionsWindow").transform.Find(path).gameObject; }
	static GameObject Panel(string path) { return Options(Scenes.OptionsPanel + "/" + path); }

	static void Click(GameObject go) {
		Assert.True(UICamera.Click(go), go.name + " is not clickable");
		// Half a second lets window tweens finish before the asserts.
		EngineHost.RunSeconds(0.5f);
	}

	static void OpenOptions() {
		Boot();
		Click(Options("Options Button"));
	}

	/// <summary>
	/// Press, horizontal drag by dx pixels, release. Below, 20 pixels move music from 0.4 to 0.5
	/// and -50 pixels move master from 1 to 0.75, so the full range spans 200 pixels.
	/// </summary>
	static void Drag(GameObject slider, float dx) {
		UICamera.Press(slider, true);
		UICamera.Drag(slider, new Vector2(dx, 0f));
		UICamera.Press(slider, false);
	}

	[Fact]
	public void OptionsButtonOpensThePanelAndDoneClosesIt() {
		OpenOptions();
		GameObject button = Options("Options Button"), done = Panel("Done");
		Assert.Same(Options(Scenes.OptionsPanel).GetComponent<UIPanel>(), UIWindow.current);
		// While the panel is open, its opening button takes no clicks, and the reverse holds after
		// Done.
		Assert.False(button.collider.enabled);
		Assert.True(done.collider.enabled);

		Click(done);
		Assert.Equal(Scenes.MainMenu, UIWindow.current.name);
		Assert.False(Options(Scenes.OptionsPanel).activeSelf);
		Assert.True(button.collider.enabled);
		Assert.False(done.collider.enabled);
	}

	[Fact]
	public void VolumeSlidersSetTheVolumesAndStoreThePercentOnClose() {
		// A stored 40 percent shows as slider value 0.4.
		AISPlayerPrefs.SetInt("MusicVolume", 40);
		OpenOptions();
		GameObject music = Panel("Music Volume"), master = Panel("Master Volume");
		Assert.Equal(0.4f, music.GetComponent<UISlider>().value, 3);
		Assert.Equal(1f, master.GetComponent<UISlider>().value, 3);
		Assert.Equal(1f, Panel("Effects Volume").GetComponent<UISlider>().value, 3);

		Drag(music, 20f);
		Drag(master, -50f);
		Assert.Equal("50%", music.GetComponentInChildren<UILabel>().text);
		Assert.Equal(0.5f, AudioController.GetCategoryVolume("Music"), 3);
		Assert.Equal(0.75f, AudioController.GetGlobalVolume(), 3);
		// Volumes apply immediately, but the stored prefs wait for Done.
		Assert.Equal(40, AISPlayerPrefs.GetInt("MusicVolume"));
		Assert.False(AISPlayerPrefs.HasKey("MasterVolume"));

		Click(Panel("Done"));
		Assert.Equal(50, AISPlayerPrefs.GetInt("MusicVolume"));
		Assert.Equal(75, AISPlayerPrefs.GetInt("MasterVolume"));
		// The effects slider was not moved, so no key is written for it.
		Assert.False(AISPlayerPrefs.HasKey("EffectsVolume"));
	}

	[Fact]
	public void TipsToggleStoresShowTips() {
		OpenOptions();
		GameObject tips = Panel("Show Tips");
		Assert.True(GameManager.Instance.ShouldShowTips);
		Click(tips);
		// GetBool defaults to true here, so false proves a stored false.
		Assert.False(AISPlayerPrefs.GetBool("ShowTips", true));
		Assert.False(GameManager.Instance.ShouldShowTips);
		// The check sprite follows the toggle state.
		Assert.False(tips.GetComponentInChildren<UISprite>().enabled);
		Click(tips);
		Assert.True(AISPlayerPrefs.GetBool("ShowTips"));
		Assert.True(GameManager.Instance.ShouldShowTips);
		Assert.True(tips.GetComponentInChildren<UISprite>().enabled);
	}

	[Fact]
	public void LanguagePopupListsTheLanguagesAndStoresTheChoice() {
		AISPlayerPrefs.SetString("language", "French");
		OpenOptions();
		UIPopupList popup = Panel("Language").GetComponent<UIPopupList>();
		Assert.Equal(new List<string> { "English", "French", "German", "Spanish" }, popup.items);
		Assert.Equal("French", popup.value);
		Assert.Equal("French", I2.Loc.LocalizationManager.CurrentLanguage);

		// Setting the popup value applies the language at once; the pref changes only on Done.
		popup.value = "German";
		Assert.Equal("German", I2.Loc.LocalizationManager.CurrentLanguage);
		Assert.Equal("French", AISPlayerPrefs.GetString("language"));
		Click(Panel("Done"));
		Assert.Equal("German", AISPlayerPrefs.GetString("language"));
	}

	[Fact]
	public void ResetButtonsDeleteWhatTheyName() {
		OpenOptions();
		// Set after opening, so these keys exist when the reset runs.
		foreach (string key in new[] { "default", "box1", "box4", "NewsId", "MusicVolume" }) AISPlayerPrefs.SetInt(key, 1);
		Click(Panel("Reset Storage"));
		Assert.False(AISPlayerPrefs.HasKey("default"));
		Assert.False(AISPlayerPrefs.HasKey("box1"));
		Assert.False(AISPlayerPrefs.HasKey("box4"));
		Assert.False(AISPlayerPrefs.HasKey("NewsId"));
		// Reset Storage deletes the default and box keys and NewsId but keeps the volume pref.
		Assert.True(AISPlayerPrefs.HasKey("MusicVolume"));

		// One click leaves the prefs; a double click deletes them all.
		Click(Panel("Reset Progress"));
		// times_run, which the test never sets, survives a single click.
		Assert.True(AISPlayerPrefs.HasKey("times_run"));
		// Plain UICamera.Click skips the half-second wait, so the two clicks land close enough to
		// count as a double click.
		UICamera.Click(Panel("Reset Progress"));
		UICamera.Click(Panel("Reset Progress"));
		Assert.False(AISPlayerPrefs.HasKey("times_run"));
		Assert.False(AISPlayerPrefs.HasKey("MusicVolume"));
	}
}
