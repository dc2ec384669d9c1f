// The scenes, built in code with the names, tags and field values that the scripts look up. No art: blank
// placeholder textures and clips named after their fields. Every Rect gets its own cell of the 800x480 screen.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static int cell;

	public static void Register()
	{
		Scene("Mainmenu", Mainmenu);
		Scene("Loading", () => new GameObject("Loading").AddComponent<Loading>());
		Scene("Gameplay-Desert", Gameplay);
		Scene("Gameplay-Jungle", Gameplay);
		Scene("Gameplay-Water lateest", Gameplay);
		Scene("GameOver", GameOverScene);

		var sounds = new GameObject("__SoundsGame");
		sounds.AddComponent<AudioSource>();
		Fill(sounds.AddComponent<SoundsGame>());
		sounds.AddComponent<SettingsGame>();
		var ads = new GameObject("GoogleMobileAdsObj");
		ads.AddComponent<GoogleMobileAdsObj>();
		UnityEngine.Object.DontDestroyOnLoad(ads);
		var fade = new GameObject("FadeInOut");
		Fill(fade.AddComponent<FadeInOut>());
		UnityEngine.Object.DontDestroyOnLoad(fade);
	}

	static void Scene(string name, Action build)
	{
		Engine.Scenes[name] = () => { cell = 0; build(); };
	}

	static Rect NextCell()
	{
		int i = cell++;
		return new Rect(10 + i % 6 * 130, 10 + i / 6 * 78, 120, 70);
	}

	// Rects get their cells; clips, clip arrays and textures get placeholders.
	static void Fill(Component c)
	{
		foreach (var f in c.GetType().GetFields())
		{
			if (f.FieldType == typeof(Rect))
				f.SetValue(c, NextCell());
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(c, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(AudioClip[]))
				f.SetValue(c, new[] { new AudioClip { name = f.Name + 0 }, new AudioClip { name = f.Name + 1 } });
			else if (typeof(Texture).IsAssignableFrom(f.FieldType))
				f.SetValue(c, new Texture2D { name = f.Name });
		}
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	static BoxCollider Box(GameObject o, float height)
	{
		var box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(1, height, 1);
		box.center = new Vector3(0, height / 2, 0);
		return box;
	}

	static void Mainmenu()
	{
		Obj("Main Camera", null, 0, 1, -10);
		var music = Obj("__MusicGame");
		music.AddComponent<AudioSource>();
		Fill(music.AddComponent<MusicGame>());
		var menuObject = Obj("MainMenu");
		menuObject.AddComponent<AudioSource>();
		menuObject.AddComponent<Animator>();
		var menu = menuObject.AddComponent<MainMenu>();
		Fill(menu);
		menu.google_Analytics = Obj("GAv3").AddComponent<GoogleAnalyticsV3>();
		menu.Exitpopup = Obj("Exitpopup", null, 0, 0, 0, false);
		Fill(menu.Exitpopup.AddComponent<ExitGame>());
		menu.Enemy = Obj("Enemy");
		menu.Enemy.AddComponent<Animator>().enabled = false;
		menu.Enemy_Blood = Obj("Enemy_Blood", null, 0, 0, 0, false);
		menu.Hero = Obj("Hero");
		menu.Hero.AddComponent<Animator>();
		Obj("PolicyUI").AddComponent<PolicyUI>().privacyPolicyUrl = "https://www.example.com/privacy-policy";
		foreach (MainMenuShareButtons.ButtonType type in Enum.GetValues(typeof(MainMenuShareButtons.ButtonType)))
		{
			var button = Obj(type.ToString());
			var share = button.AddComponent<MainMenuShareButtons>();
			Fill(share);
			share.btnType = type;
			share.guiBtn = button.AddComponent<GUITexture>();
			var r = NextCell();
			share.guiBtn.pixelInset = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
		}
	}

	static void GameOverScene()
	{
		var o = Obj("GameOver");
		var gameOver = o.AddComponent<GameOver>();
		Fill(gameOver);
		gameOver.airstrike = o.AddComponent<AirStrike>();
		gameOver.google_Analytics = Obj("GAv3").AddComponent<GoogleAnalyticsV3>();
	}

	// The player at the origin; enemies come from the "point"s at z 20 to targets at z 10. Four of the six
	// targets stand behind a wall of Concrete, Dirt, Wood or Metal, so the shots from there miss the player.
	static void Gameplay()
	{
		var player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<ActivityPlayer>().enemiesToKill = 3;
		Box(player, 2);
		Obj("SentryTarget", player, 0, 1.5f, 0);
		var pause = Obj("PauseController").AddComponent<PauseController>();
		Fill(pause);
		pause.activityPlayer = player.GetComponent<ActivityPlayer>();
		foreach (var x in new[] { -5, 0, 5 })
			Obj("SpawnPoint", null, x, 0, 20).tag = "point";
		var targets = new[] { -8, -4, 0, 4, 8, 12 }.Select(x => Obj("Target", null, x, 0, 10).transform).ToArray();
		var walls = new[] { "Concrete", "Dirt", "Wood", "Metal" };
		var wallX = new[] { -3.1f, 0, 6.2f, 9.2f };
		for (int i = 0; i < 4; i++)
			Box(Obj(walls[i] + "Wall", null, wallX[i], 0, 8), 3).gameObject.tag = walls[i];
		var hitEffects = new[] { "Flesh", "Concrete", "Dirt", "Wood", "Metal" }.Select(n => Obj("Hit" + n, null, 0, 0, 0, false)).ToArray();
		var explosion = Obj("GrenadeExplosion", null, 0, 0, 0, false);
		explosion.AddComponent<GrenadeEffect>();
		explosion.AddComponent<AudioSource>().clip = new AudioClip { name = "explosion" };
		var grenade = Obj("Grenade", null, 0, 0, 0, false);
		var grenadeEffect = grenade.AddComponent<GrenadeEffect>();
		Fill(grenadeEffect);
		grenadeEffect.isModel = true;
		grenadeEffect.grenadeExplosion = explosion;
		grenade.AddComponent<Rigidbody>();
		var shell = Obj("BulletShell", null, 0, 0, 0, false);
		shell.AddComponent<AudioSource>();
		shell.AddComponent<Rigidbody>();

		var generate = Obj("GenerateEnemies").AddComponent<GenerateEnemies>();
		Func<string, GameObject> enemy = name => Enemy(name, targets, hitEffects, grenade, shell);
		generate.dummyEnemy = new[] { enemy("EnemySoldier"), enemy("EnemyCommando"), enemy("EnemyHard") };
		generate.parachutEnemy = new[] { enemy("EnemyParachute") };
		generate.parachutEnemy[0].GetComponent<ActivityEnemy>().isparachute = true;
		generate.LauncherEnemy = enemy("Police_Coustom_Launcher");
		generate.generateDestinations = new[] { Obj("HardPosition", null, -10, 0, 15), Obj("HardPosition", null, 6, 0, 18), Obj("HardPosition", null, -14, 0, 12) }.Select(o => o.transform).ToArray();
		var parachute = new[] { -10, -3, 3, 10 }.Select(x => Obj("ParachutePoint", null, x, 0, 16)).ToArray();
		foreach (var p in parachute)
			p.tag = "pointParachut";
		generate.generateDestinationsParachut = parachute.Select(p => p.transform).ToArray();
	}

	// An enemy prefab (inactive): the soldier, its shooting point, arrow, grenade throw and warnings, and its weapons.
	static GameObject Enemy(string name, Transform[] targets, GameObject[] hitEffects, GameObject grenade, GameObject shell)
	{
		var e = Obj(name, null, 0, 0, 0, false);
		var soldier = e.AddComponent<ActivityEnemy>();
		e.AddComponent<NavMeshAgent>();
		e.AddComponent<Animator>();
		e.AddComponent<CharacterController>();
		e.AddComponent<AnimTriggers>();
		Box(e, 2);
		soldier.targetDestinations = targets;
		soldier.bulletHitEffects = hitEffects;
		soldier.grenade = grenade;
		soldier.enemyShootingPoint = Obj("ShootingPoint", e, 0, 1.5f, 0.4f);
		soldier.grenadeThrowPosition = Obj("GrenadeThrowPosition", e, 0, 1.5f, 0.4f);
		soldier.arrow = Obj("Arrow", e, 0, 2.5f, 0, false);
		soldier.grenadeWarnings = new[] { Obj("GrenadeWarning", e, 0, 0, 0, false), Obj("ThrowWarning", e, 0, 0, 0, false) };
		soldier.weapons = Obj("Weapons", e, 0, 1.5f, 0);
		soldier.weapons.AddComponent<AudioSource>();
		var guns = soldier.weapons.AddComponent<GunCollectionEnemy>();
		Fill(guns);
		guns.bulletShell = shell;
		guns.guns = new[] { Obj("Gun0", soldier.weapons), Obj("Gun1", soldier.weapons, 0, 0, 0, false) };
		guns.muzzleLight = Effects("MuzzleLight", soldier.weapons, true);
		guns.muzzleFlash = Effects("MuzzleFlash", soldier.weapons, false);
		guns.gunSmoke = Effects("GunSmoke", soldier.weapons, false);
		guns.bulletTrace = Effects("BulletTrace", soldier.weapons, false);
		guns.bulletDebris = Effects("BulletDebris", soldier.weapons, false);
		return e;
	}

	static GameObject[] Effects(string name, GameObject weapons, bool isLight)
	{
		return new[] { 0, 1 }.Select(i =>
		{
			var o = Obj(name + i, weapons);
			o.AddComponent<GunShotEffect>().isLight = isLight;
			if (isLight)
				o.AddComponent<Light>().enabled = false;
			else
				o.AddComponent<ParticleEmitter>();
			return o;
		}).ToArray();
	}
}
