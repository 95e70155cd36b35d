/*
 * Drives the second menu layout and checks its first-launch volume defaults, the briefings it
 * types in turn, the music and sound toggles, the gun store, the swipeable mission list and the
 * home and quit flow. Commands call methods on the Canvas object's Menu_Manager component, and two
 * checks read its message array by reflection.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTwoTests
{
	const string Canvas = "call Canvas Menu_Manager.";

	/// <summary>
	/// Every test here goes through this helper so the second menu is the one loaded.
	/// </summary>
	static void Menu(System.Action before = null) => Start("Menu", before, menu2: true);

	/// <summary>
	/// Compares icons by sprite name, since the toggles swap sprites on one image.
	/// </summary>
	static string Sprite(string image) => Get<Image>(image).sprite.name;

	[Fact]
	public void Home_seeds_first_volumes_and_types_the_briefings_in_turn()
	{
		Menu();
		// With nothing saved, music starts at 0.3 and sound at 0.5, both written to PlayerPrefs
		// and applied to the sources.
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("music"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound"));
		Assert.Equal(0.3f, Get<AudioSource>("BG").volume);
		Assert.Equal(0.5f, Get<AudioSource>("BG_Sound").volume);
		Assert.Equal("musicOnSprite", Sprite("musicImage"));
		Assert.True(Logged("ads: show banner"));
		var messages = Field<string[]>(Get<Menu_Manager>("Canvas"), "message");
		// At 1 s the text is part of the second message; by 12.5 s it has moved on to the third.
		Wait(1);
		string typed = Text("AllText");
		Assert.True(typed.Length > 5 && messages[1].StartsWith(typed));
		Wait(11.5f);
		typed = Text("AllText");
		Assert.True(messages[2].StartsWith(typed) && !messages[1].StartsWith(typed));
	}

	[Fact]
	public void Music_and_sound_toggles_switch_volume_and_icon()
	{
		Menu();
		Do(Canvas + "musicbtnclick");
		Assert.Equal(0f, PlayerPrefs.GetFloat("music"));
		Assert.Equal(0f, Get<AudioSource>("BG").volume);
		Assert.Equal("musicOffSprite", Sprite("musicImage"));
		Do(Canvas + "musicbtnclick");
		Assert.Equal(1f, Get<AudioSource>("BG").volume);
		Assert.Equal("musicOnSprite", Sprite("musicImage"));
		// The sound value changes only after a short delay: still 0.5 right after the click, 0 by
		// 0.1 s, and 1 after the next click plus 0.15 s.
		Do(Canvas + "sound_on_btn_click");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound"));
		Wait(0.1f);
		Assert.Equal(0f, PlayerPrefs.GetFloat("sound"));
		Assert.Equal("soundOFfSprite", Sprite("soundImage"));
		Do(Canvas + "sound_on_btn_click");
		Wait(0.15f);
		Assert.Equal(1f, PlayerPrefs.GetFloat("sound"));
		Assert.Equal("soundOnSprite", Sprite("soundImage"));
	}

	[Fact]
	public void Store_opens_after_the_fill_and_buys_a_gun()
	{
		Menu(() => PlayerPrefs.SetInt("totalcash", 6000));
		Do(Canvas + "storeBtnClick");
		Wait(0.3f);
		Assert.False(Shown("panel_Go"));
		Wait(0.3f);
		Assert.True(Shown("panel_Go") && Shown("guns_Btn") && Shown("store_txt"));
		Do(Canvas + "gun3detailbtnclick");
		Assert.True(Shown("gun3_Img_GO") && Shown("gun_Status_Buy"));
		Assert.Equal(0.7f, Fill("Dmg_BG"));
		// Viewing a gun leaves the gun number at 0 here; buying it sets 2.
		Assert.Equal(0, GunHanddle.gunnumber);
		Do("click gun_Status_Buy");
		// The third gun costs 5000, so 6000 leaves 1000; the sixth costs 20000 and is refused with
		// the error sound.
		Assert.Equal(1000, Int("totalcash"));
		Assert.Equal(1, Int("unlockgun2"));
		Assert.True(Shown("gun_Status_Select") && !Shown("gun_Status_Buy") && !Shown("cash5"));
		Assert.Equal(2, GunHanddle.gunnumber);
		Do(Canvas + "gun6detailbtnclick", "click gun_Status_Buy");
		Assert.Equal(1000, Int("totalcash"));
		Assert.Equal(0, Int("unlockgun5"));
		Assert.True(Logged("sound: erroesound") && Shown("gun_Status_Buy"));
	}

	[Fact]
	public void Store_prices_and_owned_guns()
	{
		Menu();
		// Codes b to f stand for guns 1 to 5 at the listed prices; one short is refused and the
		// exact price buys the gun and empties the cash.
		string[] codes = { "b", "c", "d", "e", "f" };
		int[] prices = { 2000, 5000, 7000, 10000, 20000 };
		for (int gun = 1; gun <= 5; gun++)
		{
			PlayerPrefs.SetInt("totalcash", prices[gun - 1] - 1);
			Do(Canvas + "buyBTnclick " + codes[gun - 1]);
			Assert.Equal(0, Int("unlockgun" + gun));
			PlayerPrefs.SetInt("totalcash", prices[gun - 1]);
			Do(Canvas + "buyBTnclick " + codes[gun - 1]);
			Assert.Equal(0, Int("totalcash"));
			Assert.Equal(1, Int("unlockgun" + gun));
		}
		// Buying an owned gun again costs nothing and cash7 stays hidden in the store.
		PlayerPrefs.SetInt("totalcash", 50000);
		Do(Canvas + "buyBTnclick c", Canvas + "storeBtnClick");
		Assert.Equal(50000, Int("totalcash"));
		Assert.False(Shown("cash7"));
	}

	[Fact]
	public void Mission_list_swipes_between_missions_and_loads_one()
	{
		Menu();
		Do(Canvas + "missionBtnClick");
		Wait(0.6f);
		Assert.True(Shown("lvls_Detail") && Shown("lvl_1_Detail") && Shown("dot1"));
		// A leftward drag of 300 px in 0.1 s moves to mission 2, still locked, so its lock and
		// unlock message show and mission 3's card is faded.
		Do("drag 900 300 600 300 0.1");
		Assert.Equal(2, Menu_Manager.level_Index);
		Assert.True(Shown("lvl_2_Detail") && !Shown("lvl_1_Detail") && Shown("dot2") && Shown("lockM2") && !Shown("startM2"));
		Assert.Equal("Complete previous mission to play this.", Text("unLockMsg"));
		Assert.True(Get<Image>("lvl_3_Detail").color.a < 0.5f);
		Do("drag 600 300 900 300 0.1", "drag 600 300 900 300 0.1");
		Assert.Equal(1, Menu_Manager.level_Index);
		Assert.True(Shown("lvl_1_Detail"));
		Do(Canvas + "load_Level 1");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void Swipes_count_only_when_long_fast_and_level()
	{
		Menu(() => PlayerPrefs.SetInt("Level2Lock", 1));
		Do(Canvas + "missionBtnClick");
		Wait(0.6f);
		// Rejected in turn: 40 px is too short, 200 px over 0.2 s too slow and a vertical drag not
		// level; 200 px in 0.1 s then counts, and an unlocked mission 2 shows start with an empty
		// message.
		Do("drag 900 300 860 300 0.02", "drag 900 300 700 300 0.2", "drag 900 300 900 600 0.1");
		Assert.Equal(1, Menu_Manager.level_Index);
		Do("drag 900 300 700 300 0.1");
		Assert.Equal(2, Menu_Manager.level_Index);
		Assert.True(Shown("startM2") && !Shown("lockM2"));
		Assert.Equal("", Text("unLockMsg"));
	}

	[Fact]
	public void Back_from_a_completed_level_the_list_opens_on_the_next_mission()
	{
		// Flags set before load mark a return from a completed level 3, so the list opens on
		// mission 4.
		Menu(() => { Menu_Manager.mission_After = true; Menu_Manager.home_ScreenBool = false; UserInterface.level3complete = true; });
		Wait(0.6f);
		Assert.Equal(4, Menu_Manager.level_Index);
		Assert.True(Shown("lvl_4_Detail") && Shown("dot4") && Shown("mission_Btn_Sel"));
	}

	[Fact]
	public void Home_and_quit()
	{
		Menu();
		Do(Canvas + "missionBtnClick");
		Wait(0.6f);
		Do(Canvas + "home_BtnClick");
		Assert.True(Menu_Manager.home_ScreenBool && Shown("msg_GO") && !Shown("lvls_Detail"));
		Do(Canvas + "storeBtnClick");
		Wait(0.6f);
		// Escape from the store returns home, after which the briefings keep typing.
		Do("key escape");
		Assert.True(Menu_Manager.home_ScreenBool && !Shown("guns_Model_All") && !Shown("panel_Go"));
		Wait(12);
		string typed = Text("AllText");
		Assert.Contains(Field<string[]>(Get<Menu_Manager>("Canvas"), "message"), m => typed.Length > 5 && m.StartsWith(typed));
		Do("key escape");
		Assert.True(Shown("quit_GO"));
		Do("key escape");
		Assert.False(Shown("quit_GO"));
		Do(Canvas + "shareBtnClick", Canvas + "more_BtnClick");
		Assert.True(Logged("share: ") && Logged("open url: https://"));
		Do(Canvas + "Yes_Btn_Click");
		Assert.True(Engine.quit);
	}
}
