/*
 * Drives the Splash and first Menu scenes and checks ad calls, timed scene loads, saved volumes
 * and cash, the level map, settings, the quit dialog, the gun shop and mission briefings. Each
 * test starts a scene, sometimes seeding PlayerPrefs or statics first, then issues commands with
 * Do and advances time with Wait. It then asserts on objects looked up by name, on PlayerPrefs and
 * on the host's log lines, and it brackets each timed event with one check just before it and one
 * just after.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// Prefix for commands that call a method on the menu component of the Canvas object; the
	/// method name and any argument follow it.
	/// </summary>
	const string Canvas = "call Canvas menu.";

	[Fact]
	public void Splash_starts_the_ads_shows_the_interstitial_at_6s_and_loads_the_menu_at_8s()
	{
		Start("Splash");
		Assert.True(Logged("ads: initialize") && Logged("ads: heyzap start"));
		// Checks at 5.8 s and then 6.2 s bracket the interstitial, so one shown early or late
		// fails a check, and Count also catches a second show.
		Wait(5.8f);
		Assert.False(Logged("interstitial"));
		Wait(0.4f);
		Assert.Equal(1, Count("ads: show admob interstitial"));
		// At 8.1 s the splash is still loaded with its slider partway; by 8.4 s the menu has
		// replaced it.
		Wait(1.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.InRange(Get<Slider>("Slider").value, 0.05f, 0.95f);
		Wait(0.3f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Splash_interstitial_is_skipped_when_ad_free_and_shown_once_a_run()
	{
		// The before callback runs after the static reset and before the scene loads, so the
		// ad-free flag is in place when the splash starts.
		Start("Splash", () => PlayerPrefs.SetInt("adfree", 1));
		Wait(6.5f);
		Assert.False(Logged("interstitial"));
		// A second run without the flag, then a reload of the splash inside that same run; one
		// interstitial is expected across both loads.
		Start("Splash");
		Wait(6.5f);
		Engine.Load("Splash");
		Wait(6.5f);
		Assert.Equal(1, Count("ads: show admob interstitial"));
	}

	[Fact]
	public void Title_applies_saved_volumes_cash_and_the_map_progress()
	{
		Start("Menu", () =>
		{
			PlayerPrefs.SetFloat("music", 0.5f);
			PlayerPrefs.SetInt("totalcash", 1234);
			PlayerPrefs.SetInt("Level2Lock", 1);
			PlayerPrefs.SetInt("Level3Lock", 1);
		});
		Wait(1);
		Assert.Equal(0.5f, Get<AudioSource>("BG").volume);
		Assert.Equal(0.5f, Get<AudioSource>("BG3").volume);
		Assert.Equal(0f, Get<AudioSource>("SoundCamera").volume);
		Assert.Equal(0.5f, Fill("musicBar"));
		Assert.True(Shown("musicon") && !Shown("musicoff") && Shown("soundoff") && !Shown("soundon"));
		Assert.Equal("1234", Text("highscroe"));
		Assert.True(Shown("title") && Shown("menuButtonGm"));
		// Levels up to the highest unlocked one turn green and the next stays white; only the
		// current level's rotator is tilted, and the third argument on the next check is a
		// precision of three decimals.
		Assert.Equal(Color.green, Get<Image>("L3").color);
		Assert.Equal(Color.green, Get<Image>("level2rotat").color);
		Assert.Equal(Color.white, Get<Image>("L4").color);
		Assert.InRange(Obj("level3rotat").transform.eulerAngles.z, 20, 30);
		Assert.Equal(0f, Obj("level2rotat").transform.eulerAngles.z, 3);
		Assert.True(!Shown("lock3") && Shown("lock4") && Shown("lock6") && Shown("p3") && !Shown("p4"));
	}

	[Fact]
	public void Map_markers_follow_the_highest_unlock_key()
	{
		// Only Level4Lock is set, yet L2 turns green and lock2 hides, so lower levels count as
		// unlocked without keys of their own.
		Start("Menu", () => PlayerPrefs.SetInt("Level4Lock", 1));
		Wait(0.2f);
		Assert.Equal(Color.green, Get<Image>("L2").color);
		Assert.Equal(Color.green, Get<Image>("L44").color);
		Assert.True(Obj("level4rotat").transform.eulerAngles.z > 0);
		Assert.True(!Shown("lock2") && !Shown("lock4") && Shown("lock5"));
		Start("Menu");
		Wait(0.2f);
		Assert.True(Obj("level1rotat").transform.eulerAngles.z > 0);
		Assert.Equal(Color.white, Get<Image>("L2").color);
		Assert.True(Shown("lock2") && !Shown("p2"));
	}

	[Fact]
	public void Settings_move_the_bars_volumes_and_icons_and_save_them()
	{
		Start("Menu");
		Do(Canvas + "SettingBtnClick");
		Assert.True(Shown("settingGO") && !Shown("title"));
		// Two raises and one lowering give 0.071 in both the saved value and the music source, the
		// same single step the sound bar uses below.
		Do(Canvas + "MusicIncrease musicBar", Canvas + "MusicIncrease musicBar", Canvas + "MusicDecrease musicBar");
		Assert.Equal(0.071f, PlayerPrefs.GetFloat("music"), 3);
		Assert.Equal(0.071f, Get<AudioSource>("BG").volume, 3);
		Assert.True(Shown("musicon"));
		Do(Canvas + "music_on_btn_click musicBar");
		Assert.Equal(0f, PlayerPrefs.GetFloat("music"));
		Assert.True(Shown("musicoff") && !Shown("musicon"));
		Do(Canvas + "music_off_btn_click musicBar");
		Assert.Equal(1f, Get<AudioSource>("BG3").volume);
		Do(Canvas + "sound_off_btn_click soundBar");
		Assert.Equal(1f, Get<AudioSource>("SoundCamera").volume);
		Assert.True(Shown("soundon"));
		Do(Canvas + "soundDecrease soundBar");
		// The off-icon click set sound to 1, so one decrease leaves 1 - 0.071 = 0.929.
		Assert.Equal(0.929f, PlayerPrefs.GetFloat("sound"), 3);
		Do(Canvas + "sound_on_btn_click soundBar");
		Assert.Equal(0f, Fill("soundBar"));
		Assert.True(Shown("soundoff"));
		Do(Canvas + "soundIncrease soundBar");
		Assert.Equal(0.071f, PlayerPrefs.GetFloat("sound"), 3);
		Assert.True(Shown("soundon") && !Shown("soundoff"));
		Do("key escape");
		Assert.True(!Shown("settingGO") && Shown("title"));
	}

	[Fact]
	public void Volume_bars_stop_at_their_limits()
	{
		Start("Menu");
		Do(Canvas + "music_off_btn_click musicBar", Canvas + "MusicIncrease musicBar");
		Assert.Equal(1f, PlayerPrefs.GetFloat("music"));
		// With the fill at 0.05, under one 0.071 step, a decrease leaves 0.05 unchanged.
		Get<Image>("soundBar").fillAmount = 0.05f;
		Do(Canvas + "soundDecrease soundBar");
		Assert.Equal(0.05f, PlayerPrefs.GetFloat("sound"), 3);
	}

	[Fact]
	public void Quit_dialog_toggles_closes_and_quits()
	{
		Start("Menu");
		Do("key escape");
		Assert.True(Shown("quitGO") && !Shown("cash") && !Shown("shopbtn"));
		Do("key escape");
		Assert.True(!Shown("quitGO") && Shown("cash") && Shown("shopbtn"));
		Do(Canvas + "ExitBtnClick");
		Assert.True(Shown("quitGO"));
		Do(Canvas + "nobtnclick");
		Assert.True(!Shown("quitGO") && Shown("title") && Shown("cash") && Shown("shopbtn"));
		Do("key escape");
		Assert.True(Shown("quitGO"));
		Do(Canvas + "yesbtnclick");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Gun_shop_buys_with_saved_cash_and_opens_the_cash_panel_when_short()
	{
		Start("Menu", () => PlayerPrefs.SetInt("totalcash", 10000));
		Do(Canvas + "startbtnclick");
		Assert.True(Shown("shopManagerGm") && Shown("gun1Detail"));
		Do(Canvas + "gun3detailbtnclick");
		Assert.True(Shown("gun3Detail") && Shown("purchasebtn2") && !Shown("nextbtn2"));
		Assert.Equal(0.7f, Fill("damagePower"));
		// The third gun's view sets gun number 2 and costs 7000, so 10000 - 7000 = 3000 remains
		// after buying.
		Assert.Equal(2, GunHanddle.gunnumber);
		Do(Canvas + "Purchasebtnclick");
		Assert.Equal(3000, Int("totalcash"));
		Assert.Equal(1, Int("unlockgun2"));
		Assert.True(Shown("nextbtn2") && !Shown("purchasebtn2"));
		Assert.Equal("3000", Text("highscroe"));
		// The fourth gun costs 12000, more than the 3000 left, so cash and key stay, the error
		// sound plays and the cash panel opens with its warning fully opaque.
		Do(Canvas + "gun4detailbtnclick", Canvas + "Purchasebtnclick");
		Assert.Equal(3000, Int("totalcash"));
		Assert.Equal(0, Int("unlockgun3"));
		Assert.True(Logged("sound: errorsound") && Shown("inAppGO"));
		Assert.Equal(1f, Get<Text>("notenoughmoney").color.a);
		Do(Canvas + "PlusBtnClickClose");
		Assert.True(!Shown("inAppGO") && Get<Text>("notenoughmoney").color.a == 0);
		Do(Canvas + "Purchasebtnclick", "key escape");
		Assert.False(Shown("inAppGO"));
		Do("key escape");
		Assert.True(Shown("title") && !Shown("shopManagerGm"));
	}

	[Fact]
	public void Gun_prices_and_owned_guns()
	{
		Start("Menu");
		Do(Canvas + "startbtnclick");
		// Gun n's detail button is gun(n+1), its key is unlockgun n and its price prices[n-1]; one
		// short is refused and the exact price buys it, leaving cash at 0.
		int[] prices = { 3000, 7000, 12000, 22000, 35000 };
		for (int gun = 1; gun <= 5; gun++)
		{
			Do(Canvas + $"gun{gun + 1}detailbtnclick");
			PlayerPrefs.SetInt("totalcash", prices[gun - 1] - 1);
			Do(Canvas + "Purchasebtnclick");
			Assert.Equal(0, Int("unlockgun" + gun));
			PlayerPrefs.SetInt("totalcash", prices[gun - 1]);
			Do(Canvas + "Purchasebtnclick");
			Assert.Equal(0, Int("totalcash"));
			Assert.Equal(1, Int("unlockgun" + gun));
		}
		Do(Canvas + "gun1detailbtnclick", Canvas + "gun5detailbtnclick");
		Assert.True(Shown("nextbtn4") && !Shown("purchasebtn4"));
	}

	[Fact]
	public void Purchased_badge_shows_only_on_a_store_purchase()
	{
		Start("Menu");
		Do(Canvas + "startbtnclickStore");
		foreach (var (detail, price) in new[] { ("gun4detailbtnclick", 12000), ("gun6detailbtnclick", 35000) })
		{
			// The badge is hidden before each try; the attempt made before that gun's cash is set
			// must not show it.
			Obj("purchased").SetActive(false);
			Do(Canvas + detail, Canvas + "Purchasebtnclick");
			Assert.False(Shown("purchased"));
			PlayerPrefs.SetInt("totalcash", price);
			Do(Canvas + "Purchasebtnclick");
			Assert.True(Shown("purchased"));
		}
	}

	[Fact]
	public void Mission_map_flies_to_the_target_types_the_briefing_and_plays()
	{
		Start("Menu");
		Do(Canvas + "menustartbtn");
		Assert.True(Shown("L1") && Shown("levelButtonGm") && Get<Camera>("MapCamera").enabled);
		// Choosing mission 1 hides its marker and points the following camera at its target; the
		// briefing appears between 2.8 s and 3.2 s with the camera at the target path's first
		// point.
		Do(Canvas + "mission1btnclick 1");
		Assert.False(Shown("L1"));
		Assert.Same(Obj("SoldierTarget1").transform, Get<SmoothCameraFollow>("MapCamera").target);
		Wait(2.8f);
		Assert.False(Shown("Mission1DetailGM"));
		Wait(0.4f);
		Assert.True(Shown("Mission1DetailGM"));
		Assert.Equal(Obj("Target1Path_1").transform.position, Obj("MapCamera").transform.position);
		string message = Get<menu>("Canvas").message1;
		Do(Canvas + "startwriting");
		// After 0.5 s only a prefix longer than three characters is typed, the typing sound is
		// logged and the play button is still hidden.
		Wait(0.5f);
		string typed = Text("AllText");
		Assert.True(typed.Length > 3 && typed.Length < message.Length && message.StartsWith(typed));
		Assert.True(Logged("sound: typingSound") && !Shown("playbtn1"));
		// Waiting 0.07 s per character covers the whole message, so a 100-character message waits
		// 7 s before play is offered.
		Wait(message.Length * 0.07f);
		Assert.Equal(message, Text("AllText"));
		Assert.True(Shown("playbtn1"));
		Do(Canvas + "PlaybtnClick");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void Map_briefing_timings_the_way_back_coming_soon_and_the_shop()
	{
		Start("Menu");
		Do(Canvas + "menustartbtn", Canvas + "mission4btnclick");
		Wait(1.8f);
		Assert.False(Shown("Mission4DetailGM"));
		Wait(0.4f);
		Assert.True(Shown("Mission4DetailGM"));
		// Back hides the briefing at once; the map marker returns between 2.8 s and 3.2 s with the
		// camera at (0, 60, -40).
		Do(Canvas + "mission1Backbtnclick");
		Assert.False(Shown("Mission4DetailGM"));
		Wait(2.8f);
		Assert.False(Shown("L1"));
		Wait(0.4f);
		Assert.True(Shown("L1"));
		Assert.Equal(new Vector3(0, 60, -40), Obj("MapCamera").transform.position);
		Do(Canvas + "mission6btnclick");
		Assert.True(Shown("comingsoon"));
		Do("key escape");
		Wait(0.8f);
		Assert.False(Shown("shopManagerGm"));
		Wait(0.4f);
		Assert.True(Shown("shopManagerGm"));
	}

	[Fact]
	public void Back_from_a_completed_level_the_next_briefing_opens()
	{
		// Set before loading, these statics mark a return from a completed level 2, so the menu
		// opens mission 3's briefing by 3.2 s and clears the completion flag.
		Start("Menu", () => { menu.levelSelection = true; UserInterface.level2complete = true; });
		Wait(3.2f);
		Assert.True(Shown("Mission3DetailGM"));
		Assert.Equal(3, menu.missionNumber);
		Assert.False(UserInterface.level2complete);
	}

	[Fact]
	public void Links_share_and_open_their_addresses()
	{
		Start("Menu");
		Do(Canvas + "sharebtnclick", Canvas + "RateUs", Canvas + "morebtnclick", Canvas + "faceBookBtnClick");
		Assert.Equal(1, Count("share: "));
		Assert.Equal(3, Count("open url: https://"));
	}
}
