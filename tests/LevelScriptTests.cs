/*
 * Drives level scenes through the Play helpers and checks each level's own scripts: the Level2 car
 * hits, the Level5 ambush and briefing, the Level6 attack, the Level4 civilian killer and the
 * Level3 hydrant. It also covers purchases and ad buttons, the touch and bullet cameras, Level1
 * scene setup, tyres, drag lines and the blood flash. Each test starts a scene with Start,
 * sometimes with a setup action. It then moves time forward with Wait or WaitFor and asserts on
 * shown objects, component fields, statics, PlayerPrefs and log lines. The ad and billing classes
 * only write log lines, so those tests count log text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelScriptTests
{
	/// <summary>
	/// A shot counts as finished once no object tagged Bullet is left; hit tests wait on this
	/// before checking results.
	/// </summary>
	static bool BulletGone() => GameObject.FindWithTag("Bullet") == null;

	/// <summary>
	/// Four Cabin hits in Level2 raise the counter to 4/4, and eight later the level is won. A
	/// second Level2 run checks the other branch: a Bumper hit slows car3 to 2, and eight later all
	/// three cars run at 8.
	/// </summary>
	[Fact]
	public void Car_hits_speed_the_cars_and_four_middle_hits_win()
	{
		Start("Level2");
		for (int hit = 1; hit <= 4; hit++)
		{
			Shoot("Cabin");
			// Waiting for the bullet to vanish, with a limit of 10, lets the counter check see
			// this hit.
			WaitFor(BulletGone, 10);
			// Worked example: after the third hit the text reads 3/4, exp1 is shown (3 >= 2) and
			// exp3 is not (3 != 4).
			Assert.Equal(hit + "/4", Text("total_Kill"));
			Assert.Equal(hit >= 2, Shown("exp1"));
			Assert.Equal(hit == 4, Shown("exp3"));
		}
		Wait(8);
		Assert.True(Shown("LevelCompleteGM"));
		// A second Start of Level2 keeps the bumper branch apart from the cabin hits above.
		Start("Level2");
		Shoot("Bumper");
		WaitFor(BulletGone, 10);
		Assert.Equal(2f, Get<hoMove>("car3").speed);
		Wait(8);
		Assert.True(new[] { "car1", "car2", "car3" }.All(c => Get<hoMove>(c).speed == 8));
	}

	/// <summary>
	/// The ambush picks one enemy through intelligence. Six later the player view is gone, the
	/// rocket launcher is on and the convoy is stopped. The enemy call then aims the follow camera,
	/// and the fail follows about two later.
	/// </summary>
	[Fact]
	public void Convoy_ambush_stops_the_convoy_then_the_enemy_fails_the_level()
	{
		Start("Level5");
		Wait(0.1f);
		int n = Get<AttackOnCar>("Ambush").intelligence;
		// The count over 1..3 must be 1, so no second enemy is shown next to the chosen one.
		Assert.True(Shown("Enemy" + n) && Enumerable.Range(1, 3).Count(i => Shown("Enemy" + i)) == 1);
		Assert.True(Shown("Player"));
		Wait(6);
		Assert.False(Shown("Player"));
		Assert.True(Get<RocketLauncher>("Rocket").enabled);
		Assert.True(new[] { "hummer", "audi1", "audi4" }.All(c => Get<hoMove>(c).speed == 0));
		// The handler name has no suffix for enemy 1 and the number otherwise: n = 3 calls enem3
		// and n = 1 calls enem. Each must aim the extra follow camera at the matching E object.
		Do("call Ambush AttackOnCar.enem" + (n == 1 ? "" : n.ToString()));
		Assert.Same(Obj("E" + n).transform, Get<SmoothFollowCSharp>("extra").target);
		// The fail panel must appear between 1.8 and 2.2 after the enemy call, not sooner.
		Wait(1.8f);
		Assert.False(Shown("LevelFailGM"));
		Wait(0.4f);
		Assert.True(Shown("LevelFailGM"));
		// sparkFunction is called on its own and must show sparkeffect and log the explosion
		// sound.
		Do("call Ambush AttackOnCar.sparkFunction");
		Assert.True(Shown("sparkeffect") && Logged("sound: explosion"));
	}

	/// <summary>
	/// In Level6, Attack1 fires its pistol, with flash mFlame1 and fireSound. About 1.1 later the
	/// civilian plays maleDeath01 with its mover off, and the shooter is back on Idle1. Soldier2's
	/// attack stays off until, three later, the run flag is set and the attack is on.
	/// </summary>
	[Fact]
	public void Attacked_civilian_dies_and_then_the_target_runs()
	{
		Start("Level6");
		// The shot animation's log line marks the moment the later waits are timed from.
		WaitFor(() => Logged("animation: Attack1 plays ShotPistol"), 15);
		Assert.True(Shown("mFlame1") && Logged("sound: fireSound"));
		Wait(1.1f);
		Assert.Equal("maleDeath01", Get<Animation>("TargetMaleCivilian").playing);
		Assert.False(Get<iMove>("TargetMaleCivilian").enabled);
		Assert.Equal("Idle1", Get<Animation>("Attack1").playing);
		Assert.False(Get<EnemyAttack>("Soldier2").enabled);
		Wait(3);
		Assert.True(UserInterface.runanimbool && Get<EnemyAttack>("Soldier2").enabled);
	}

	/// <summary>
	/// After enemyTransform2 is killed in Level4, enemyTransform1 stops (speed 0, iTween off) and
	/// fires. 1.2 later the civilian is dead and the level fails with civiliankilled, so that kill
	/// alone does not win Level4.
	/// </summary>
	[Fact]
	public void Civilian_killer_shoots_and_the_level_fails_as_civilian_killed_after_a_kill_that_does_not_win()
	{
		Start("Level4");
		Shoot("enemyTransform2");
		WaitFor(() => Logged("animation: enemyTransform1 plays ShotPistol"), 40);
		Assert.Equal(0f, Get<iMove>("enemyTransform1").speed);
		Assert.False(Get<iTween>("enemyTransform1").enabled);
		Assert.True(Shown("mFlame1"));
		Wait(1.2f);
		Assert.Equal("maleDeath01", Get<Animation>("TargetMaleCivilian").playing);
		Assert.False(Shown("Player"));
		Assert.True(Shown("LevelFailGM") && Shown("civiliankilled"));
	}

	/// <summary>
	/// Once the hydrant spray shows, the driver must appear between 1.9 and 2.1 later, with its
	/// mover on.
	/// </summary>
	[Fact]
	public void Car_running_into_the_hydrant_sprays_and_the_driver_appears()
	{
		Start("Level3");
		WaitFor(() => Shown("SteamSpray"), 5);
		Wait(1.9f);
		Assert.False(Shown("Driver"));
		Wait(0.2f);
		Assert.True(Shown("Driver") && Get<iMove>("Driver").enabled);
		// The z position is read and compared one second apart, so only the direction of travel is
		// checked, not a speed.
		float z = Obj("Driver").transform.position.z;
		Wait(1);
		Assert.True(Obj("Driver").transform.position.z > z);
	}

	[Fact]
	public void Level_five_briefing_types_then_gameplay_starts_and_arms_the_guns()
	{
		// help is set true before the scene, so the check below shows that starting Level5 clears
		// it. No gameplay object shows while the briefing runs.
		Start("Level5", () => startmangaerlevelfive.help = true);
		Assert.False(startmangaerlevelfive.help || Shown("playBtn") || Shown("Player") || Shown("GamePlay"));
		string message = Get<startmangaerlevelfive>("Briefing").message;
		Wait(1);
		// After one second only part of the message is typed, so AllText is checked as a prefix
		// with StartsWith.
		Assert.True(Shown("panel") && message.StartsWith(Text("AllText")) && Logged("sound: typingSound"));
		// The test allows 0.07 per character on top of the first second. For example, a
		// 100-character message gets 1 + 7 before the full text is required.
		Wait(message.Length * 0.07f);
		Assert.Equal(message, Text("AllText"));
		Assert.True(Shown("playBtn") && Logged("sound: soundController plays"));
		// The hummer is held at x = -10 while the briefing is up.
		Assert.Equal(-10f, Obj("hummer").transform.position.x);
		Do("call Briefing startmangaerlevelfive.GamePlayActive");
		Assert.True(Shown("GamePlay") && Shown("Player") && Shown("pause") && !Shown("panel"));
		// Right after GamePlayActive the guns and canvas2 are still off. About a second later they
		// must be on, including inactive child guns, which GetComponentsInChildren(true) also
		// returns.
		Assert.False(Get<Gun>("AssaultRifle10").enabled || Shown("canvas2"));
		Wait(1.1f);
		Assert.True(Obj("Player").GetComponentsInChildren<Gun>(true).All(g => g.enabled) && Shown("canvas2"));
	}

	/// <summary>
	/// Each buy goes to INABManager.buyProduct, which logs a buy line and raises the fail event. So
	/// adfree and totalcash stay 0 and the buy button stays up. With adfree already 1, the button
	/// is hidden and the ads button is dimmed to alpha 50/255, about 0.196, compared to three
	/// decimal places.
	/// </summary>
	[Fact]
	public void Purchases_answer_unpaid_and_an_ad_free_player_sees_the_ads_button_dimmed()
	{
		Start("Level1");
		foreach (var sku in new[] { "remove_ads", "buy_cash1", "buy_cash2" }) Do("call Shop InappPurchases.Buy " + sku);
		Assert.Equal(3, Count("billing: buy"));
		Assert.Equal(0, Int("adfree"));
		Assert.Equal(0, Int("totalcash"));
		Assert.True(Shown("BuyButton"));
		Assert.Equal(1f, Get<Image>("AdsButton").color.a);
		// Setting adfree inside the Start action makes it already set when the scene starts.
		Start("Level1", () => PlayerPrefs.SetInt("adfree", 1));
		Assert.False(Shown("BuyButton"));
		Assert.Equal(50f / 255f, Get<Image>("AdsButton").color.a, 3);
	}

	/// <summary>
	/// Each button must add exactly one matching log line. Counting before and after matters
	/// because InterstitialAD and HeyzapInterstital write the same text. A plain Logged check would
	/// pass on the earlier button's line.
	/// </summary>
	[Fact]
	public void Ad_buttons_start_and_show_or_hide_their_ads()
	{
		Start("Level1");
		// Starting Level1 alone must already start Heyzap and initialize the ads manager.
		Assert.True(Logged("ads: heyzap start") && Logged("ads: initialize"));
		foreach (var (button, ad) in new[] {
			("MediationAD", "heyzap mediation test suite"), ("InterstitialAD", "show heyzap interstitial"),
			("Mediationbanner", "show heyzap banner at top"), ("HideMediationbanner", "hide heyzap banner"),
			("AdmobInterstital", "show admob interstitial"), ("HideAdmobInterstitial", "hide admob interstitial"),
			("Admobbanner", "show banner at top"), ("HideAdmobbanner", "ads: hide banner"),
			("ChartboostInterstital", "show chartboost interstitial"), ("LeadboltInterstital", "show leadbolt interstitial"),
			("HeyzapInterstital", "show heyzap interstitial"), ("unityAd", "show unity ad") })
		{
			int before = Count(ad);
			Do("call Ads MediationADS." + button);
			Assert.Equal(before + 1, Count(ad));
		}
	}

	/// <summary>
	/// A one-finger drag of 100 pixels left (640 to 540) must move the camera 1.3 to 1.5 along x.
	/// The first pinch spreads the fingers from 80 to 280 pixels apart, and the size must fall to
	/// 0.25–0.35 of before, around 80/280 ≈ 0.29. The second pinch keeps the 80-pixel gap but turns
	/// the pair from horizontal to vertical, a quarter turn. The camera's z angle must then land
	/// near 270.
	/// </summary>
	[Fact]
	public void Touch_camera_pans_zooms_and_turns()
	{
		Start("Level3");
		var cam = Obj("TouchCam").transform;
		float x = cam.position.x;
		Do("touch 640 360 540 360 0.2");
		Assert.InRange(cam.position.x - x, 1.3f, 1.5f);
		float size = Get<Camera>("TouchCam").orthographicSize;
		Do("pinch 600 360 680 360 500 360 780 360 0.2");
		Assert.InRange(Get<Camera>("TouchCam").orthographicSize, size * 0.25f, size * 0.35f);
		Do("pinch 600 360 680 360 640 320 640 400 0.2");
		Assert.InRange(cam.localEulerAngles.z, 260, 280);
	}

	/// <summary>
	/// A shot at enemyTransform2 hands the view from FPSCamera to BulletCamera, parented to the
	/// bullet, with time slowed. The camera must be let go within 4 units of the enemy, then look
	/// at the enemy's Bip01.
	/// </summary>
	[Fact]
	public void Bullet_camera_takes_over_lets_go_near_the_enemy_and_gives_back_cameras_and_time()
	{
		Start("Level4");
		Shoot("enemyTransform2");
		Wait(0.1f);
		var bulletCam = Obj("BulletCamera");
		Assert.False(Get<Camera>("FPSCamera").enabled);
		Assert.True(bulletCam.GetComponent<Camera>().enabled && Time.timeScale < 1);
		Assert.Same(Obj("Bullet").transform, bulletCam.transform.parent);
		var enemy = Obj("enemyTransform2").transform;
		WaitFor(() => bulletCam.transform.parent == null, 20);
		Assert.True(Vector3.Distance(bulletCam.transform.position, enemy.position) <= 4);
		WaitFor(BulletGone, 5);
		var look = Get<smoothlookAtCS>("BulletCamera");
		Assert.Same(enemy.Find("Bip01"), look.target);
		// This is the dot product of the camera's forward and the unit direction to the target,
		// the cosine of the angle between them. A larger value means the camera has turned closer
		// to the target.
		float Angle() => Vector3.Dot(bulletCam.transform.forward, (look.target.position - bulletCam.transform.position).normalized);
		float before = Angle();
		Wait(8);
		Assert.True(Angle() > before);
		// Eight later the FPS camera is back, timeScale is 1 and fixedDeltaTime is 0.02.
		Assert.True(Get<Camera>("FPSCamera").enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
	}

	/// <summary>
	/// Level1 setup hides the Wall renderer and leaves Environment with combined meshes of 4 and 8
	/// vertices. It also unparents Bird and points the ragdoll at FallenGuard.
	/// </summary>
	[Fact]
	public void Level1_scene_behaviours()
	{
		Start("Level1");
		Assert.False(Obj("Wall").GetComponent<Renderer>().enabled);
		var combined = Obj("Environment").GetComponentsInChildren<MeshFilter>().Where(f => f.name == "Combined mesh").ToList();
		// Vertex counts are sorted so the check does not rest on child order.
		Assert.Equal(new[] { 4, 8 }, combined.Select(f => f.sharedMesh.vertices.Length).OrderBy(n => n));
		Assert.Null(Obj("Bird").transform.parent);
		Assert.Same(Obj("FallenGuard"), Get<AS_RagdollReplace>("Ragdoll").LootAtObject);
		// Hint swings back and forth: left in the first 0.4, right between 1.0 and 1.5, and left
		// again between 4.5 and 5.0.
		var hint = Obj("Hint").transform;
		float x = hint.position.x;
		Wait(0.4f);
		Assert.True(hint.position.x < x);
		Wait(0.6f);
		x = hint.position.x;
		Wait(0.5f);
		Assert.True(hint.position.x > x);
		Wait(3);
		x = hint.position.x;
		Wait(0.5f);
		Assert.True(hint.position.x < x);
		var icon = Obj("BulletIcon").transform;
		float turn = icon.eulerAngles.z;
		Wait(0.1f);
		Assert.NotEqual(turn, icon.eulerAngles.z);
		// Pausing must stop the BulletIcon's spin, so its z angle holds still over the next 0.1.
		Do("click PauseButton");
		turn = icon.eulerAngles.z;
		Wait(0.1f);
		Assert.Equal(turn, icon.eulerAngles.z);
	}

	/// <summary>
	/// After one second TyreR has a non-zero x rotation and Crate has moved toward larger z.
	/// </summary>
	[Fact]
	public void Tyres_spin_and_the_crate_is_pushed()
	{
		Start("Level2");
		var tyre = Obj("TyreR").transform;
		var crate = Obj("Crate").transform;
		float z = crate.position.z;
		Wait(1);
		Assert.NotEqual(0f, tyre.localEulerAngles.x);
		Assert.True(crate.position.z > z);
	}

	/// <summary>
	/// Two drags in Level4 must leave exactly two LineRenderers, Line0 and Line1. Each has two
	/// distinct points on the z = 0 plane, and the first starts at width 50.15.
	/// </summary>
	[Fact]
	public void Each_mouse_drag_draws_a_line()
	{
		Start("Level4");
		Do("drag 100 100 300 200 0.2", "drag 400 400 500 300 0.2");
		// Every object is searched, so any other line renderer in the scene would break the name
		// check.
		var lines = Engine.Objects.Select(g => g.GetComponent<LineRenderer>()).Where(l => l != null).ToList();
		Assert.Equal(new[] { "Line0", "Line1" }, lines.Select(l => l.name));
		Assert.All(lines, l => Assert.True(l.positions.Length == 2 && l.positions.All(p => p.z == 0) && l.positions[0] != l.positions[1]));
		Assert.Equal(50.15f, lines[0].startWidth);
	}

	/// <summary>
	/// Raising DisableBlood.blood makes the image flash: off at 0.4, on at 0.6 and off again at
	/// 1.1.
	/// </summary>
	[Fact]
	public void Blood_flashes_once_a_hit()
	{
		Start("Level6");
		var flash = Get<Image>("BloodFlash");
		DisableBlood.blood = true;
		Wait(0.4f);
		Assert.False(flash.enabled);
		Wait(0.2f);
		Assert.True(flash.enabled);
		Wait(0.5f);
		Assert.False(flash.enabled);
	}
}
