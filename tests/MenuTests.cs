/*
 * Drives the menu scene through Play, with PlayerPrefs values passed in as (key, value) pairs.
 * After each step it checks panels, sounds, logged output and saved values. Several tests start in
 * a level and go home, to check what the menu does when it is entered again. The unlock list tests
 * read and write gameInfo.dat under persistentDataPath directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Splash_plays_its_sounds_then_gives_way_to_the_menu () {
		var play = new Play("MainMenu").Do("wait 3.1");
		Assert.Contains("ConsoliAds interstitial 7", play.Output.ToString());
		play.Do("send SplashAnimation Sound1", "send SplashAnimation Sound2", "send SplashAnimation SlowVolume");
		Assert.Equal("splash2", play.Get<AudioSource>("SplashAnimation").clip.name);
		Assert.Equal(0.3f, play.Get<AudioSource>("SplashAnimation").volume);
		play.Do("send SplashAnimation Stop", "send SplashAnimation EndAnimation");
		Assert.False(play.Get<AudioSource>("SplashAnimation").isPlaying);
		Assert.False(play.Active("Splash"));
		Assert.True(play.Get<AudioSource>("SplashSound").isPlaying);
		Assert.Equal(1, LoadingTimer.iterator);
	}

	[Fact]
	public void Play_shows_the_modes_and_back_returns_to_the_main_screen () {
		var play = new Play("MainMenu").Do("send MainMenu PlayBtnPressed");
		Assert.True(play.Active("Loading"));
		Assert.Contains("ConsoliAds interstitial 1", play.Output.ToString());
		play.Do("wait 1.1");
		Assert.True(play.Active("ModeSelection"));
		Assert.False(play.Active("Shop"));
		Assert.Equal(Vector3.zero, play["BackBtn"].transform.localPosition);
		Assert.Equal(new Vector3(0, -400, 0), play["Logo"].transform.localPosition);
		play.Do("wait 5", "send MainMenu BackBtnPressed BackBtn", "wait 1.1");
		Assert.False(play.Active("Loading"));
		Assert.True(play.Active("Home"));
		Assert.Equal(Vector3.zero, play["Logo"].transform.localPosition);
		Assert.Equal(new Vector3(0, -400, 0), play["BackBtn"].transform.localPosition);
	}

	[Fact]
	public void Settings_sound_and_music_buttons_toggle () {
		var play = new Play("MainMenu").Do("send MainMenu settingsBtnPressed", "wait 0.4");
		Assert.Equal(Vector3.one, play["SettingsPopup"].transform.localScale);
		Assert.False(play.Active("Logo"));
		play.Do("send MainMenu settingsBtnPressed", "wait 0.4");
		Assert.Equal(Vector3.zero, play["SettingsPopup"].transform.localScale);
		Assert.True(play.Active("Logo"));

		play.Do("send MainMenu SoundBtnPressed");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Null(play.Get<RawImage>("SoundBtn").texture);
		play.Do("send MainMenu SoundBtnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("soundOn", play.Get<RawImage>("SoundBtn").texture.name);

		Assert.True(play.Get<AudioSource>("BGsound").isPlaying);
		play.Do("send MainMenu MusicBtnPressed");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(play.Get<AudioSource>("BGsound").isPlaying);
		play.Do("send MainMenu MusicBtnPressed");
		Assert.True(play.Get<AudioSource>("BGsound").isPlaying);

		// A fresh menu with Sound saved as 0 shows the soundOff texture, whereas toggling sound
		// off above leaves the texture null.
		play = new Play("MainMenu", ("Sound", 0)).Do("wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("soundOff", play.Get<RawImage>("SoundBtn").texture.name);
	}

	[Fact]
	public void Rate_and_more_games_open_the_store () {
		var play = new Play("MainMenu").Do("send MainMenu RateBtnPressed", "send MainMenu MoreGameBtnPressed");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", play.Output.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", play.Output.ToString());
	}

	[Fact]
	public void Feedback_asks_on_the_second_visit_and_not_now_puts_it_off () {
		var play = Play.Level("easy", 1).Do("send UIManager HomeBtnPressed", "wait 0.5");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(Vector3.one, play["FeedbackPopup"].transform.localScale);
		play.Do("send MainMenu NotNowPressed", "wait 0.5");
		Assert.Equal(Vector3.zero, play["FeedbackPopup"].transform.localScale);
		Assert.Equal(0, PlayerPrefs.GetInt("FeedbackCount"));
	}

	[Fact]
	public void Splash_is_skipped_once_it_has_played () {
		var play = Play.Level("easy", 1).Do("send UIManager HomeBtnPressed", "wait 0.1");
		Assert.True(play.Active("Splash"));
		play.Do("send SplashAnimation EndAnimation", "send MainMenu LevelSelected 1", "send popups Cancel", "wait 1",
			"send UIManager HomeBtnPressed", "wait 0.1");
		Assert.False(play.Active("Splash"));
		Assert.Contains("ConsoliAds interstitial 0", play.Output.ToString());
	}

	[Fact]
	public void Locks_follow_the_progress_saved_for_the_chosen_mode () {
		var play = new Play("MainMenu", ("locked", 3), ("locked_m", 0)).Do("send MainMenu PlayBtnPressed", "wait 1.1",
			"send MainMenu ModeSelect easy", "wait 1.1");
		Assert.True(play.Active("LevelSelect"));
		Assert.Equal(new[] { false, false, false, true, true, true, true, true }, Locks(play));
		play.Do("send MainMenu ModeSelect medium", "wait 1.1");
		Assert.Equal(GeneratePrisoners.GameLevel.Medium, GeneratePrisoners.currentGameLevel);
		Assert.Equal(new[] { false, true, true, true, true, true, true, true }, Locks(play));
		play.Do("send MainMenu LevelSelected 2");
		// Reads 1, not 2, because level 2 is locked on medium.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelSelected"));
		Assert.False(play.Active("popups"));
		play.Do("send MainMenu ModeSelect easy", "wait 0.1", "send MainMenu LevelSelected 3");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelSelected"));
		Assert.True(play.Active("popups"));
		play.Do("send popups Cancel", "wait 1");
		Assert.Equal(3, play.Get<GeneratePrisoners>("generatePrisons").levelNumber);
	}

	/// <summary>
	/// Returns true where a level's lock is showing. activeSelf reads each lock's own flag whatever
	/// its parents' state.
	/// </summary>
	internal static bool[] Locks (Play play) {
		var locks = new bool[8];
		for (int i = 0; i < 8; i++) locks[i] = play["Lock" + (i + 1)].activeSelf;
		return locks;
	}

	[Fact]
	public void Health_bought_in_the_popup_loads_the_level_with_more_health () {
		var play = new Play("MainMenu", ("currencyPref", 2000)).Do("send MainMenu LevelSelected 1", "send popups healthClick");
		Assert.Equal(500, PlayerPrefs.GetInt("currencyPref"));
		play.Do("wait 1");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(600, play.Get<HealthScript>("Player").MaxHealth);
	}

	[Fact]
	public void Health_and_combo_are_refused_at_exactly_their_price () {
		var play = new Play("MainMenu", ("currencyPref", 1500)).Do("send MainMenu LevelSelected 1", "send popups healthClick");
		Assert.True(play.Active("Sorry"));
		PlayerPrefs.SetInt("currencyPref", 1800);
		play.Do("send popups comboClick", "wait 2.1");
		Assert.False(play.Active("Sorry"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1800, PlayerPrefs.GetInt("currencyPref"));
		Assert.Equal(1, PlayerPrefs.GetInt("NewCombo"));
	}

	[Fact]
	public void Combo_bought_in_the_popup_lands_combo_blows_and_is_not_given_unpaid () {
		var play = new Play("Level1New").Do("send HeroUIController Attack1Down");
		Assert.False(play.Get<Animator>("Player").GetBool("NewCombo"));
		play = new Play("MainMenu", ("currencyPref", 2000)).Do("send MainMenu LevelSelected 1", "send popups comboClick", "wait 1");
		Assert.Equal(200, PlayerPrefs.GetInt("currencyPref"));
		play.Do("send Objective1/OK when_clicked", "send HeroUIController Attack1Down");
		Assert.True(play.Get<Animator>("Player").GetBool("NewCombo"));
		play.Do("send HeroUIController Attack1Up");
		Assert.False(play.Get<Animator>("Player").GetBool("NewCombo"));
	}

	[Fact]
	public void Coins_show_in_the_menu () {
		var play = new Play("MainMenu", ("currencyPref", 345)).Do("wait 0.1");
		Assert.Equal("345", play.Get<Text>("CoinsText").text);
	}

	[Fact]
	public void Costumes_show_the_saved_choice_in_the_menu_and_the_level_and_reset_clears_them () {
		var play = new Play("MainMenu", ("Jackets", 2), ("hat", 2), ("ActivePlayer", 0)).Do("wait 0.1");
		Assert.Equal("Tops2", play.Get<SkinnedMeshRenderer>("Tops").material.mainTexture.name);
		Assert.True(play.Active("BodyOutfit2"));
		Assert.False(play.Active("BodyOutfit1"));
		Assert.True(play.Active("Hero2"));
		play.Do("send MainMenu LevelSelected 1", "send popups Cancel", "wait 1");
		Assert.Equal("jacket2", play.Get<SkinnedMeshRenderer>("Player/Tops").material.mainTexture.name);
		Assert.True(play.Active("Player/Body/Hat2"));
		Assert.False(play.Active("Player/Body/Hat1"));
		play.Do("send UIManager HomeBtnPressed", "wait 0.1", "send Reset if_clicked", "wait 0.1");
		Assert.False(play["BodyOutfit2"].activeSelf);
		Assert.True(play.Active("Hero2"));
		Assert.False(play.Active("Hero1"));
	}

	[Fact]
	public void Unlock_list_is_kept_in_its_file () {
		var play = new Play("MainMenu").Do("send ztester initi");
		Assert.Equal("1", play.Get<Text>("TestText").text);
		play.Do("send ztester AddnewLevel", "send ztester AddnewLevel", "send ztester clearText", "send ztester getLevel");
		Assert.Equal(" 1 3", play.Get<Text>("TestText").text);
		Assert.Equal(12, new System.IO.FileInfo(Application.persistentDataPath + "/gameInfo.dat").Length);
		play.Do("send ztester delete");
		Assert.False(System.IO.File.Exists(Application.persistentDataPath + "/gameInfo.dat"));
	}

	[Fact]
	public void A_damaged_unlock_file_starts_again_from_level_one () {
		var play = new Play("MainMenu");
		System.IO.Directory.CreateDirectory(Application.persistentDataPath);
		System.IO.File.WriteAllBytes(Application.persistentDataPath + "/gameInfo.dat", new byte[] { 2, 0, 0, 0, 1, 0, 0, 0 });
		play.Do("send ztester initi");
		Assert.Equal("1", play.Get<Text>("TestText").text);
		Assert.Equal(8, new System.IO.FileInfo(Application.persistentDataPath + "/gameInfo.dat").Length);
	}
}
