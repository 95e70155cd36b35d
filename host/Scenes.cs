using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The scenes the scripts load, built as the Unity scenes would hold them: the objects the scripts
/// look up, their components and clips, and the references between them.
/// </summary>
public static class Scenes
{
	/// <summary>Build the Menu scene with Menu_Manager instead of menu.</summary>
	public static bool secondMenu;
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Menu", () => { if (secondMenu) MenuTwo(); else Menu(); });
		Engine.AddScene("Level1", Level1);
		Engine.AddScene("Level2", Level2);
		Engine.AddScene("Level3", Level3);
		Engine.AddScene("Level4", Level4);
		Engine.AddScene("Level5", Level5);
		Engine.AddScene("Level6", Level6);
	}

	static void Wire(Component c, string field, object value) => c.GetType().GetField(field).SetValue(c, value);

	static void Splash()
	{
		Obj("Main Camera", tag: "MainCamera").Add<Camera>();
		var slider = Obj("Slider").Add<Slider>();
		Obj("Splash").Add<adsShow>(a => { a.slider = slider; a.is_splash = true; });
	}

	static void Menu()
	{
		var music = Obj("BG");
		music.Sound("title music");
		var mapMusic = Obj("BG3");
		mapMusic.Sound("map music");
		var map = Obj("MapCamera", null, 0, 60, -40);
		map.Add<Camera>();
		var fly = map.Add<iMove>(m => { m.onStart = false; m.speed = 40; });
		map.Add<SmoothCameraFollow>();
		float[] xs = { -30, -10, 10, 30, 50 };
		for (int i = 0; i < 5; i++) Obj("SoldierTarget" + (i + 1), null, xs[i], 0, 40);
		var m = Obj("Canvas").Add<menu>();
		m.cam = music;
		m.cam2 = Obj("SoundCamera");
		m.cam2.Sound("sound");
		m.cam3 = mapMusic;
		m.firstCamera = map;
		m.obj1 = fly;
		for (int i = 1; i <= 6; i++)
		{
			float x = i <= 5 ? xs[i - 1] : 70;
			Wire(m, $"Target{i}Path", Path($"Target{i}Path", x / 2, 40, -10, x, 25, 15));
			foreach (var n in new[] { $"L{i}", $"L{i}{i}", $"level{i}rotat" }) Wire(m, n, Img(n).gameObject);
		}
		m.Target1PathBack = Path("Target1PathBack", -15, 40, -10, 0, 60, -40);
		string[] briefings = {
			"Target one walks the old square. Take him down before he leaves.",
			"Target two drives a stolen car through the market. Stop him.",
			"Target three hides in the harbour district. Find and end him.",
			"Two gunmen are hunting a witness. Protect him.",
			"A convoy crosses the bridge at noon. Its guard is your target." };
		for (int i = 0; i < 5; i++) Wire(m, "message" + (i + 1), briefings[i]);
		m.letterPause = 0.05f;
	}

	static void MenuTwo()
	{
		Obj("Main Camera", tag: "MainCamera").Add<Camera>();
		Obj("BG").Sound("music");
		Obj("BG_Sound").Sound("sound");
		foreach (var n in new[] { "Dmg_BG", "Fire_BG", "Acurcy_BG" }) Img(n);
		var m = Obj("Canvas").Add<Menu_Manager>();
		for (int i = 1; i <= 6; i++) Wire(m, $"lvl_{i}_Detail", Img($"lvl_{i}_Detail", null, i == 1).gameObject);
		m.gun_Status_Buy = Obj("gun_Status_Buy");
		m.gun_Status_Buy.Add<Button>();
		m.letterPause = 0.05f;
	}

	class Parts
	{
		public UserInterface ui;
		public GameObject player, hud, camera;
		public Gun[] guns;
	}

	static readonly string[] gunNames = { "AssaultRifle04", "AssaultRifle01", "AssaultRifle06", "AssaultRifle08", "AssaultRifle09", "AssaultRifle10" };

	/// <summary>What every level holds: the interface, music, the player with the six guns, the HUD, the action camera and the scenery.</summary>
	static Parts Level<TPreset>() where TPreset : AS_ActionPreset
	{
		var p = new Parts();
		Obj("BG").Sound("level music");
		var uiObject = Obj("User Interface");
		uiObject.Sound("interface");
		p.ui = uiObject.Add<UserInterface>();
		p.player = Obj("Player");
		p.camera = Obj("FPSCamera", p.player, 0, 1.5f, 0, "MainCamera");
		var view = p.camera.Add<Camera>();
		p.camera.Add<AudioListener>();
		var action = Obj("AS_ActionCamera");
		action.Add<Camera>(c => c.enabled = false);
		action.Add<MotionBlur>();
		var actionCam = action.Add<AS_ActionCamera>();
		foreach (var t in new[] { typeof(AP_BulletFollowPreset), typeof(AP_FastHit), typeof(AP_HitSlowPreset), typeof(AP_SlowHitPreset) })
			((AS_ActionPreset)action.AddComponent(t)).ActionCam = actionCam;
		p.guns = gunNames.Select((n, i) => Obj(n, p.camera, 0, 1.5f, 0, active: i == GunHanddle.gunnumber)
			.Add<Gun>(g => { g.enabled = false; g.NormalCamera = view; g.ActionPreset = action.GetComponent<TPreset>(); })).ToArray();
		p.hud = Obj("HUD");
		var fire = Btn("Fire", p.hud, p.guns.Select(g => (Action)g.Shoot).ToArray());
		var pause = Btn("PauseButton", p.hud, p.ui.PauseFun);
		var zoom = Obj("Zoom", p.hud).Add<zoomcontroller>();
		var env = Obj("Environment");
		Obj("Building", env, -30, 5, 60).Box(10, 10, 4).Add<Hit_Normal>();
		var ui = p.ui;
		ui.Player = p.player;
		ui.Fire = fire.gameObject;
		ui.Zoom = zoom.gameObject;
		ui.canvas = p.hud;
		ui.pausebtn = pause.gameObject;
		ui.FPSCAmera = p.camera;
		ui.actioncam = action;
		Engine.KeepEmpty(ui, "Hummer");
		return p;
	}

	static readonly System.Collections.Generic.Dictionary<string, Material> materials = new System.Collections.Generic.Dictionary<string, Material>();

	static void Mesh(GameObject g, string material)
	{
		if (!materials.TryGetValue(material, out var shared)) materials[material] = shared = new Material { name = material };
		var mesh = new UnityEngine.Mesh { name = g.name, vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) } };
		mesh.SetTriangles(new[] { 0, 1, 2, 0, 2, 3 }, 0);
		g.Add<MeshFilter>(f => f.sharedMesh = mesh);
		g.Add<MeshRenderer>(r => r.material = shared);
	}

	static string[] CivilianClips => new[] { "walk", "run", "maleDeath01", "death01" };

	static void Level1()
	{
		var p = Level<AP_BulletFollowPreset>();
		var ui = p.ui;
		Obj("BG3").Sound("city");
		var soldier = Person("Soldier", 0, 40, "Bip001", "Walk", "Die", "Idle1");
		soldier.Mover<iMove>(Path("SoldierPath", 0, 0, 40, 10, 0, 40, 20, 0, 40, 30, 0, 40), 1.5f, 8, 8).walkAnim = "Walk";
		soldier.Add<Hit_Body>(h => h.obj1 = ui);
		Obj("EndPoint", null, 30, 0, 40).Add<EndPoint>(e => e.target = soldier.transform);
		Civilian("Civilian1", "MaleCivilian", ui, Path("Civilian1Path", -6, 0, 30, -6, 0, 20, -6, 0, 10), CivilianClips);
		Civilian("Civilian2", "FemaleCivilian", ui, Path("Civilian2Path", 6, 0, 30, 6, 0, 20, 6, 0, 10), CivilianClips);

		var env = Find("Environment");
		env.Add<CombineChildren>();
		Mesh(Find("Building"), "concrete");
		Mesh(Obj("Wall", env, -20, 0, 60), "concrete");
		Mesh(Obj("Road", env, 0, 0, 20), "asphalt");
		Obj("Bird", Find("Building"), -30, 12, 60).Add<nullparent>();
		var ragdoll = Obj("Ragdoll", Obj("FallenGuard", null, 12, 0, 50)).Add<AS_RagdollReplace>();
		Engine.KeepEmpty(ragdoll, "LootAtObject");
		Obj("Hint", p.hud, 600, 300, 0).Add<transform_ping_pong>();
		Obj("BulletIcon", p.hud, 1200, 80, 0).Add<rotatebullet>();
		Obj("Shop").Add<InappPurchases>(s => { s.buybtn = Obj("BuyButton"); s.ads_btn = Img("AdsButton"); });
		Obj("Ads").Add<MediationADS>();
	}

	static void Level2()
	{
		var p = Level<AP_FastHit>();
		var ui = p.ui;
		var driver = Person("Driver", 0, 40, "Bip001", "walk", "death forward");
		driver.Mover<iMove>(Path("DriverPath", 0, 0, 40, 0, 0, 50, 0, 0, 60), 1, 15, 15).walkAnim = "walk";
		driver.Add<Hit_Body>(h => h.obj1 = ui);
		Obj("EndPoint", null, 0, 0, 60).Add<EndPoint>(e => e.target = driver.transform);
		var road = Path("RoadPath", 80, 0, 30);
		var cars = new[] { -10f, -20f, -30f }.Select((x, i) =>
		{
			var car = Obj("car" + (i + 1), null, x, 0, 30);
			car.Mover<hoMove>(road, 2).moveToPath = true;
			Obj("Bumper", Obj("Front_Back", car, x, 0, 30), x + 2, 0.5f, 30).Box(1, 1, 2);
			Obj("Cabin", Obj("Middle", car, x, 0, 30), x, 1, 30).Box(2, 1.2f, 2);
			Obj("TyreR", car, x + 1, 0.3f, 29, "RightTyre");
			Obj("TyreL", car, x + 1, 0.3f, 31, "LeftTyre");
			return car;
		}).ToArray();
		cars[0].Add<Hit_Car>(h => { h.car1 = cars[0]; h.car2 = cars[1]; h.car3 = cars[2]; });
		Obj("Tyres").Add<tyrerotation>();
		var crate = Obj("Crate", null, 20, 0.5f, 20).Box(1, 1, 1);
		var body = crate.Add<Rigidbody>();
		crate.Add<AdditionForce>(f => { f.rb = body; f.thrust = 2; });
		Civilian("Civilian1", "MaleCivilian", ui, Path("Civilian1Path", -6, 0, 45, -6, 0, 35, -6, 0, 25), CivilianClips);
	}

	static void Level3()
	{
		var p = Level<AP_HitSlowPreset>();
		var ui = p.ui;
		var driver = Person("Driver", 5, 45, "Bip001", "run", "death backward");
		var move = driver.Mover<iMove>(Path("DriverPath", 5, 0, 45, 5, 0, 55, 5, 0, 65), 1, 0, 5);
		move.walkAnim = "run";
		move.enabled = false;
		driver.Add<Hit_Body>(h => h.obj1 = ui);
		driver.SetActive(false);
		ui.h1 = move;
		Obj("EndPoint", null, 5, 0, 65).Add<EndPoint>(e => e.target = driver.transform);
		var taxi = Obj("Taxi", null, -10, 0.5f, 45).Box(2, 1, 1);
		taxi.Add<Rigidbody>(r => r.isKinematic = true);
		taxi.Mover<hoMove>(Path("TaxiPath", 0, 0.5f, 45), 5).moveToPath = true;
		taxi.Add<Accident>(a => { a.driver = driver; a.SteamSpray = Obj("SteamSpray", active: false); });
		Obj("Hydrant_1", null, 0, 0.5f, 45).Box(0.5f, 1, 0.5f);
		Obj("TouchCam", null, 0, 20, 0).Add<Camera>(c => { c.orthographic = true; c.enabled = false; }).gameObject.Add<TouchCamera>();
		Civilian("Civilian1", "MaleCivilian", ui, Path("Civilian1Path", -6, 0, 35, -6, 0, 25, -6, 0, 15), CivilianClips);
	}

	static void Level4()
	{
		Obj("SketchCamera", null, 0, 0, -10, "MainCamera").Add<Camera>(c => { c.orthographic = true; c.orthographicSize = 360; });
		var p = Level<AP_SlowHitPreset>();
		var ui = p.ui;
		var civilian = Civilian("TargetMaleCivilian", "MaleCivilian", ui, Path("CivilianPath", 0, 0, 50, 0, 0, 52, 0, 0, 54), CivilianClips);
		GameObject Gunman(string name, float from, float to, float wait)
		{
			var g = Person(name, from, 50, "Bip01", "walk", "ShotPistol", "death backward");
			g.Mover<iMove>(Path(name + "Path", from, 0, 50, to, 0, 50), 1.5f, wait, 0);
			g.Add<iTween>();
			g.Add<Hit_Body>(h => h.obj1 = ui);
			return g;
		}
		Gunman("enemyTransform1", -15, -6, 2);
		Gunman("enemyTransform2", 15, 8, 10);
		var killer = Obj("CivilianKillr");
		var sound = killer.Sound();
		killer.Add<CivilianKillr>(k =>
		{
			k.sound = sound;
			k.attack1Endpoint = Obj("attack1Endpoint", null, -6, 0, 50);
			k.attack2Endpoint = Obj("attack2Endpoint", null, 8, 0, 50);
		});
		Obj("Sketch").Add<DrawLine>();
	}

	static void Level5()
	{
		var p = Level<AP_BulletFollowPreset>();
		var ui = p.ui;
		var gamePlay = Obj("GamePlay", active: false);
		p.hud.transform.parent = gamePlay.transform;
		p.player.SetActive(false);
		Obj("soundController").Sound("briefing music");
		Obj("Briefing").Add<startmangaerlevelfive>(s =>
		{
			s.gamePlay = gamePlay;
			s.player = p.player;
			for (int i = 0; i < 6; i++) Wire(s, "gun" + (i + 1), p.guns[i].gameObject);
			s.message = "A convoy crosses the bridge. Its guard waits ahead of it: take him down, and keep the convoy safe.";
			s.letterPause = 0.05f;
		});
		// The target stands at his post: Hit_Body works on a hit's root, so he is not put under GamePlay.
		Person("Soldier", 0, 45, "Bip001", "Idle1").Add<Hit_Body>(h => h.obj1 = ui);
		Civilian("Civilian1", "MaleCivilian", ui, Path("Civilian1Path", -6, 0, 45, -6, 0, 25, -6, 0, 5), CivilianClips);

		var convoyPath = Path("ConvoyPath", 80, 0, 60);
		var hummer = Obj("hummer", gamePlay, -10, 0, 60);
		hummer.Mover<hoMove>(convoyPath, 4).moveToPath = true;
		Obj("Eng", hummer, -10, 1, 60).Box(2, 2, 2);
		for (int i = 1; i <= 4; i++) Obj("audi" + i, gamePlay, -10 - 6 * i, 0, 60).Mover<hoMove>(convoyPath, 4).moveToPath = true;
		ui.Hummer = hummer;
		Obj("Rocket", gamePlay).Add<RocketLauncher>(r => r.enabled = false);
		Obj("extra", gamePlay, 0, 10, 20).Add<SmoothFollowCSharp>().gameObject.Add<Camera>();
		Obj("Ambush", gamePlay).Add<AttackOnCar>(a =>
		{
			for (int i = 1; i <= 3; i++)
			{
				float x = 6 * (i - 1);
				Obj("E" + i, gamePlay, x, 1, 70);
				var enemy = Obj("Enemy" + i, gamePlay, x, 1, 70, active: false);
				enemy.Clips("ShotRifle1");
				Wire(a, $"enemy{i}", enemy);
				Wire(a, $"enemy{i}point", Obj($"Enemy{i}Aim", gamePlay, x, 1, 50, active: false));
				if (i > 1) Wire(a, $"enem{i}GO", Obj($"Enemy{i}Gun", gamePlay, x, 1, 70, active: false));
			}
		});
	}

	static void Level6()
	{
		var p = Level<AP_BulletFollowPreset>();
		var ui = p.ui;
		var soldier = Person("Soldier1", 0, 45, "Bip001", "Walk", "maleDeath01", "Die");
		soldier.Mover<iMove>(Path("Soldier1Path", 0, 0, 45, 10, 0, 45, 20, 0, 45), 1, 20, 20);
		soldier.Add<Hit_Body>(h => h.obj1 = ui);
		foreach (var (name, x) in new[] { ("Soldier2", -8f), ("Soldier3", 8f) })
		{
			var guard = Person(name, x, 40, "Bip01", "ShotRifle1", "Die");
			guard.Sound();
			guard.Add<EnemyAttack>(e => { e.enabled = false; e.player = p.camera.transform; });
			guard.Add<Hit_Body>(h => h.obj1 = ui);
		}
		var civilian = Civilian("TargetMaleCivilian", "MaleCivilian", ui, Path("CivilianPath", 3, 0, 35, 3, 0, 25, 3, 0, 15), CivilianClips);
		Person("Attack1", -4, 30, "Bip001", "ShotPistol", "Idle1", "Die").Add<Hit_Body>(h => h.obj1 = ui);
		Obj("Attack2", null, 4, 0, 30).Clips("ShotPistol", "Idle1");
		Obj("endPoint1", null, 3, 0, 25);
		var attack = Obj("CivilianAttack");
		attack.Sound();
		attack.Add<AttackOnCivilian>(a => { a.TargetMaleCivilian = civilian.transform; a.male = true; });
		Img("BloodFlash", p.hud).gameObject.Add<DisableBlood>().GetComponent<Image>().enabled = false;
	}

	static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);
}
