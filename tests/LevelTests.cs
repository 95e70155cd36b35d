/*
 * Plays whole levels through the Play helpers and checks the game flow shared through
 * UserInterface and Gun statics. That flow covers level start, pause, scope zoom, scoring and
 * wins, the fail cases (civilian, head shot, scenery, escape), alerts and the scene buttons. Tests
 * call UserInterface methods directly with Do and the UI prefix, or act through clicks, keys,
 * touches and shots. They then move time forward and assert on statics, PlayerPrefs, shown objects
 * and log lines. Many checks bracket an event between two waits to pin down when it happens.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// Command prefix that calls a UserInterface method on the object named User Interface; the
	/// quotes keep the name with its space together.
	/// </summary>
	const string UI = "call \"User Interface\" UserInterface.";

	/// <summary>
	/// Stale statics set in the Start action must be reset: score 0, flags false, health 100.
	/// totalscore must pick up totalcash 700 and BG3 the music volume 0.6. The civilian lists fill
	/// only by 0.6, and the interface's own volume takes the sound setting by 1.1.
	/// </summary>
	[Fact]
	public void Level_start_clears_the_statics_reads_cash_and_finds_target_and_civilians()
	{
		Start("Level1", () =>
		{
			PlayerPrefs.SetInt("totalcash", 700);
			PlayerPrefs.SetFloat("sound", 0.4f);
			PlayerPrefs.SetFloat("music", 0.6f);
			UserInterface.score = 3000;
			UserInterface.levelFailBool = UserInterface.pauseBool = true;
			UserInterface.healthOfPlayer = 1;
		});
		var ui = Get<UserInterface>("User Interface");
		Assert.Equal(0, UserInterface.score);
		Assert.False(UserInterface.levelFailBool || UserInterface.pauseBool || UserInterface.levelCompBool);
		Assert.Equal(100, UserInterface.healthOfPlayer);
		Assert.Equal(700, UserInterface.totalscore);
		Assert.True(Menu_Manager.mission_After);
		Assert.Same(Get<iMove>("Soldier"), ui.h1);
		Assert.InRange(ui.tips, 1, 2);
		Assert.Equal(0.6f, Get<AudioSource>("BG3").volume);
		Assert.Empty(ui.maleCiviliansGO);
		Wait(0.6f);
		Assert.Same(Obj("Civilian1"), ui.maleCiviliansGO.Single());
		Assert.Same(Obj("Civilian2"), ui.femaleCiviliaans.Single());
		Wait(0.5f);
		Assert.Equal(0.4f, Get<AudioSource>("User Interface").volume);
		// In Level2 the target mover is found later than in Level1: none at 0.9, the Driver by
		// 1.1.
		Start("Level2");
		Wait(0.9f);
		Assert.Null(Get<UserInterface>("User Interface").h1);
		Wait(0.2f);
		Assert.Same(Get<iMove>("Driver"), Get<UserInterface>("User Interface").h1);
	}

	/// <summary>
	/// While paused, Fire spawns no bullet. The test then turns the gun off, so the escape key's
	/// resume must switch it back on.
	/// </summary>
	[Fact]
	public void Pause_stops_time_and_resume_brings_player_and_gun_back()
	{
		Start("Level1");
		Do("click PauseButton", "click Fire");
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.FindWithTag("Bullet"));
		Assert.True(UserInterface.pauseBool && Shown("pauseGM") && !Shown("HUD"));
		Assert.True(Logged("sound: BG paused") && Logged("ads: show banner") && Logged("ads: show heyzap interstitial"));
		Get<Gun>("AssaultRifle04").enabled = false;
		Do("key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(!Shown("pauseGM") && Shown("HUD") && Shown("Player") && Get<Gun>("AssaultRifle04").enabled);
		Assert.True(Logged("sound: BG plays") && Logged("ads: hide banner"));
	}

	/// <summary>
	/// With adfree 1, escape still pauses but logs no banner and no interstitial of any kind. The
	/// second escape resumes. After LevelFailfun the third escape is ignored, leaving timeScale at
	/// 1 and no pause.
	/// </summary>
	[Fact]
	public void Pause_is_ignored_after_a_fail_and_shows_no_ads_when_ad_free()
	{
		Start("Level1", () => PlayerPrefs.SetInt("adfree", 1));
		Do("key escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Logged("ads: show banner") || Logged("interstitial"));
		Do("key escape", UI + "LevelFailfun", "key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(UserInterface.pauseBool || Shown("pauseGM"));
	}

	/// <summary>
	/// gunnumber 2 selects AssaultRifle06, which also becomes the zoom target. Each up-right touch
	/// in the scope area is one step of 6 degrees: 60 to 54 with label x2, and three steps reach 42
	/// with x3. One down-left touch then returns to 48.
	/// </summary>
	[Fact]
	public void Chosen_gun_is_enabled_and_the_scope_zooms_a_step_per_touch()
	{
		Start("Level1", () => GunHanddle.gunnumber = 2);
		var gun = Get<Gun>("AssaultRifle06");
		Assert.True(Shown("AssaultRifle06") && !Shown("AssaultRifle04") && gun.enabled);
		Assert.Same(gun, Get<zoomcontroller>("Zoom").zoom);
		Do("touch 1000 600 1010 590 0.04");
		Assert.Equal(54f, Get<Camera>("FPSCamera").fieldOfView);
		Assert.True(Gun.Zooming);
		// Exactly one label must be drawn, named for the current zoom.
		Assert.Equal("x2", GUI.drawn.Single().name);
		Do("touch 1000 600 1010 590 0.04", "touch 1000 600 1010 590 0.04");
		Assert.Equal("x3", GUI.drawn.Single().name);
		Do("touch 1010 590 1000 600 0.04");
		Assert.Equal(48f, Get<Camera>("FPSCamera").fieldOfView);
	}

	/// <summary>
	/// A touch at x = 500 is outside the scope area and leaves 60. Steps of 6 reach the 18 limit
	/// after seven touches (60 - 7 * 6), so the eighth changes nothing and the label reads x4.
	/// Eight steps back stop at 60, with zoom off and no label drawn.
	/// </summary>
	[Fact]
	public void Zoom_stays_within_its_limits_and_only_in_the_scope_area()
	{
		Start("Level1");
		var view = Get<Camera>("FPSCamera");
		Do("touch 500 600 510 590 0.1");
		Assert.Equal(60f, view.fieldOfView);
		for (int i = 0; i < 8; i++) Do("touch 1000 600 1010 590 0.1");
		Assert.Equal(18f, view.fieldOfView);
		Assert.Equal("x4", GUI.drawn.Single().name);
		for (int i = 0; i < 8; i++) Do("touch 1010 590 1000 600 0.1");
		Assert.Equal(60f, view.fieldOfView);
		Assert.False(Gun.Zooming);
		Assert.Empty(GUI.drawn);
	}

	/// <summary>
	/// A win adds the score to totalcash, 500 + 1000 = 1500. It also unlocks Level2, logs both end
	/// ads and leaves time running at 1.
	/// </summary>
	[Fact]
	public void Shooting_the_target_kills_it_and_wins_the_level()
	{
		Start("Level1", () => PlayerPrefs.SetInt("totalcash", 500));
		Shoot("Soldier");
		Wait(12);
		Assert.Equal("Die", Get<Animation>("Soldier").playing);
		Assert.False(Get<iMove>("Soldier").enabled);
		Assert.Equal(1, Gun.totalkillenemy);
		Assert.True(Gun.enemyDeathConform);
		Assert.Equal(1000, UserInterface.score);
		Assert.True(Shown("LevelCompleteGM"));
		Assert.Equal(1, Int("Level2Lock"));
		Assert.Equal(1500, Int("totalcash"));
		Assert.Equal("1000", Text("textShow"));
		Assert.True(Logged("ads: show unity ad") && Logged("ads: show admob interstitial"));
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Here the bullet camera turns to the driver's Bip001 bone, where Level4's enemy uses Bip01.
	/// </summary>
	[Fact]
	public void Killing_the_Level2_driver_turns_the_bullet_camera_to_him_and_wins()
	{
		Start("Level2");
		Shoot("Driver");
		WaitFor(() => Logged("animation: Driver plays death forward"), 10);
		Assert.Same(Obj("Driver").transform.Find("Bip001"), Get<smoothlookAtCS>("BulletCamera").target);
		Wait(10);
		Assert.True(Shown("LevelCompleteGM"));
	}

	/// <summary>
	/// Level1 wins on one scorefun call, and a second call must not play the win sound again.
	/// Level4 needs two calls, shown as 2000, and then unlocks Level5.
	/// </summary>
	[Fact]
	public void Each_level_wins_at_its_own_score_once()
	{
		Start("Level1");
		Do(UI + "scorefun", UI + "scorefun");
		Wait(5);
		Assert.Equal(1, Count("sound: missioncompsound"));
		Start("Level4");
		Do(UI + "scorefun");
		Wait(3);
		Assert.False(UserInterface.levelCompBool || Shown("LevelCompleteGM"));
		Do(UI + "scorefun");
		Wait(3);
		Assert.True(Shown("LevelCompleteGM"));
		Assert.Equal(1, Int("Level5Lock"));
		Assert.Equal("2000", Text("textShow"));
	}

	/// <summary>
	/// Level6 wins at 5000 with maleDeath01 and no fail. A head shot on a fresh Level6 instead
	/// plays Die and scores 1000, and must log no errors.
	/// </summary>
	[Fact]
	public void Level6_target_with_its_death_clip_wins_at_5000_and_the_counter_stops_there()
	{
		Start("Level6");
		Shoot("Soldier1");
		Wait(15);
		Assert.Equal("maleDeath01", Get<Animation>("Soldier1").playing);
		Assert.Equal(5000, UserInterface.score);
		Assert.True(Shown("LevelCompleteGM"));
		Assert.Equal(1, Int("Level7Lock"));
		Assert.Equal(5000, Int("totalcash"));
		Assert.Equal("5000", Text("textShow"));
		Assert.False(Shown("LevelFailGM"));
		Start("Level6");
		Shoot("Soldier1Head");
		WaitFor(() => UserInterface.score == 1000, 10);
		Assert.Equal("Die", Get<Animation>("Soldier1").playing);
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// Exactly one of tip1 and tip2 shows, and the player, Fire and Zoom are hidden.
	/// </summary>
	[Fact]
	public void Shooting_a_civilian_fails_with_the_civilian_killed_panel_and_a_tip()
	{
		Start("Level1");
		Shoot("Civilian1Body");
		Wait(6);
		Assert.True(UserInterface.levelFailBool && Shown("LevelFailGM") && Shown("civiliankilled"));
		Assert.True(Shown("tip1") ^ Shown("tip2"));
		Assert.False(Shown("Player") || Shown("Fire") || Shown("Zoom"));
		Assert.True(Logged("sound: missionfailsound"));
	}

	/// <summary>
	/// Only Level3 lets a civilian head shot pass without a fail. There LevelFailDelayFun shows the
	/// fail panel without civiliankilled within 0.2.
	/// </summary>
	[Fact]
	public void Head_hits_fail_except_in_Level3()
	{
		Start("Level1");
		Shoot("Civilian1Head");
		Wait(6);
		Assert.True(Shown("LevelFailGM") && Shown("civiliankilled"));
		Start("Level3");
		Shoot("Civilian1Head");
		Wait(6);
		Assert.False(Shown("LevelFailGM"));
		Do(UI + "nextbtnclick", UI + "LevelFailDelayFun");
		Wait(0.2f);
		Assert.True(Shown("LevelFailGM") && !Shown("civiliankilled"));
	}

	/// <summary>
	/// After the bullet is gone the fail waits about 1.5: still hidden at 1.3, shown with the
	/// attack message by 1.7.
	/// </summary>
	[Fact]
	public void Scenery_shot_fails_after_1_5s_with_the_attack_message()
	{
		Start("Level1");
		Shoot("Building");
		WaitFor(() => GameObject.FindWithTag("Bullet") == null, 10);
		Wait(1.3f);
		Assert.False(Shown("LevelFailGM"));
		Wait(0.4f);
		Assert.True(Shown("LevelFailGM") && Shown("attackoncarGO") && !Shown("civiliankilled"));
	}

	/// <summary>
	/// Left alone for 40, the Level1 target reaches its end point. The fail shows targetEscape, and
	/// EndPoint.enemyescape reads false afterwards.
	/// </summary>
	[Fact]
	public void Target_reaching_its_end_point_fails_as_escaped()
	{
		Start("Level1");
		Wait(40);
		Assert.True(Shown("LevelFailGM") && Shown("targetEscape"));
		Assert.True(Logged("sound: enemyescapesound"));
		Assert.False(EndPoint.enemyescape);
	}

	/// <summary>
	/// Once scorefun has won Level2, a civilian kill no longer fails it.
	/// </summary>
	[Fact]
	public void No_fail_once_the_level_is_won()
	{
		Start("Level2");
		Do(UI + "scorefun");
		Shoot("Civilian1Body");
		Wait(6);
		Assert.True(Shown("LevelCompleteGM"));
		Assert.False(UserInterface.levelFailBool || Shown("LevelFailGM"));
	}

	/// <summary>
	/// run speeds Soldier1 up to 3.5 and the civilian to 3.4, and switches on Soldier2's and
	/// Soldier3's attacks, whose fire lowers player health. After Soldier2 dies its shot count
	/// stays fixed. Even so, the level fails with the blood overlay within 15.
	/// </summary>
	[Fact]
	public void Alerted_Level6_guards_attack_until_shot_or_the_player_dies()
	{
		Start("Level6");
		Wait(0.6f);
		Do(UI + "run");
		Assert.Equal(3.5f, Get<iMove>("Soldier1").speed);
		Assert.Equal(3.4f, Get<iMove>("TargetMaleCivilian").speed);
		Assert.True(Get<EnemyAttack>("Soldier2").enabled && Get<EnemyAttack>("Soldier3").enabled);
		Wait(1.1f);
		Assert.True(UserInterface.healthOfPlayer < 100 && Logged("animation: Soldier2 plays ShotRifle1"));
		Shoot("Soldier2");
		WaitFor(() => Logged("animation: Soldier2 plays Die"), 5);
		int shots = Count("animation: Soldier2 plays ShotRifle1");
		Wait(15);
		Assert.Equal(shots, Count("animation: Soldier2 plays ShotRifle1"));
		Assert.True(Shown("LevelFailGM") && Shown("blood"));
	}

	/// <summary>
	/// The waits before run match when each level has found its target: 0.6 for Level1 and Level4,
	/// and 1.1 for Level2, whose driver is found only after 0.9. Level1's soldier has its stops
	/// cleared to a two-element array of zeros.
	/// </summary>
	[Fact]
	public void Alerted_targets_run_and_civilians_flee_by_level()
	{
		Start("Level1");
		Wait(0.6f);
		Do(UI + "run");
		var soldier = Get<iMove>("Soldier");
		Assert.Equal(2f, soldier.speed);
		Assert.Equal(new[] { 0f, 0f }, soldier.StopAtPoint);
		Assert.Equal(1.5f, Get<Animation>("Soldier")["Walk"].speed);
		Assert.Equal(3.35f, Get<iMove>("Civilian1").speed);
		Assert.Equal(3.35f, Get<iMove>("Civilian2").speed);
		Start("Level2");
		Wait(1.1f);
		Do(UI + "run");
		Assert.Equal(2f, Get<iMove>("Driver").speed);
		Assert.Equal(1.5f, Get<Animation>("Driver")["walk"].speed);
		Assert.Equal(1f, Get<iMove>("Civilian1").speed);
		Start("Level4");
		Wait(0.6f);
		Do(UI + "run");
		Assert.Equal(3.35f, Get<iMove>("TargetMaleCivilian").speed);
		Assert.Equal(1.5f, Get<iMove>("enemyTransform1").speed);
	}

	/// <summary>
	/// restart shows Loading and hides HUD, and the scene reloads between 0.2 and 0.4 later, seen
	/// as a new Soldier object. nextbtnclick and menubtnclick load their scenes at once.
	/// </summary>
	[Fact]
	public void Restart_next_and_menu_buttons_load_their_scenes()
	{
		Start("Level1");
		var soldier = Obj("Soldier");
		Do(UI + "restart");
		Assert.True(Shown("Loading") && !Shown("HUD"));
		Wait(0.2f);
		Assert.Same(soldier, Obj("Soldier"));
		Wait(0.2f);
		Assert.NotSame(soldier, Obj("Soldier"));
		Assert.Equal("Level1", Application.loadedLevelName);
		Do(UI + "nextbtnclick");
		Assert.Equal("Level2", Application.loadedLevelName);
		Do(UI + "menubtnclick");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// After the loop Level6 is loaded. Next there leaves Level6 loaded and records an error naming
	/// Level7.
	/// </summary>
	[Fact]
	public void Next_loads_exactly_the_next_level_and_none_after_Level6()
	{
		for (int n = 1; n <= 5; n++)
		{
			Start("Level" + n);
			Do(UI + "nextbtnclick");
			Assert.Equal("Level" + (n + 1), Application.loadedLevelName);
		}
		Do(UI + "nextbtnclick");
		Assert.Equal("Level6", Application.loadedLevelName);
		Assert.Contains(Engine.errors, e => e.Contains("Level7"));
	}
}
