using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	static GenerateEnemies Generate()
	{
		Run("play 1 1", "wait 0.1");
		return GameObject.FindObjectOfType<GenerateEnemies>();
	}

	static ActivityEnemy Newest()
	{
		return Engine.All<ActivityEnemy>().Last();
	}

	static string At(Component c)
	{
		return c.transform.position.ToString();
	}

	[Fact]
	public void EnemiesComeByTypeAtTheirPlacesInTurn()
	{
		var generate = Generate();
		generate.GenerateEnemyAt(2, 4);
		var commando = Newest();
		Assert.Equal("EnemyCommando(Clone)", commando.gameObject.name);
		Assert.Contains(At(commando), new[] { "(-5.0, 0.0, 20.0)", "(0.0, 0.0, 20.0)", "(5.0, 0.0, 20.0)" });
		Assert.Equal(new[] { 1, 1, 2, 4 }, new[] { commando.enemyNumber, commando.GetComponent<NavMeshAgent>().avoidancePriority,
			commando.enemyStrength, (int)Get(commando, "targetDestinationCount") });

		var hard = new[] { 1, 2, 3, 4 }.Select(i => { generate.GenerateEnemyAt(3, 0); return At(Newest()); });
		Assert.Equal(new[] { "(-10.0, 0.0, 15.0)", "(6.0, 0.0, 18.0)", "(-14.0, 0.0, 12.0)", "(-10.0, 0.0, 15.0)" }, hard.ToArray());
		generate.GenerateEnemyAt(4, 0);
		generate.GenerateEnemyAt(4, 0);
		generate.GenerateParachutEnemy();
		generate.GenerateParachutEnemy();
		var parachutes = Engine.All<ActivityEnemy>().Where(e => e.isparachute).Select(At);
		Assert.Equal(new[] { "(-10.0, 0.0, 16.0)", "(-3.0, 0.0, 16.0)", "(-10.0, 0.0, 16.0)", "(-3.0, 0.0, 16.0)" }, parachutes.ToArray());
		generate.GenerateEnemyAt(9, 0);
		Assert.Equal("EnemySoldier(Clone)", Newest().gameObject.name);
		Assert.Equal(1, Newest().enemyStrength);

		Run("send GenerateEnemies GenerateLauncherEnemy");
		Assert.Equal("Police_Coustom_Launcher(Clone)", Newest().gameObject.name);
		Assert.Equal(11, Newest().enemyNumber);
	}

	[Fact]
	public void EnemyWalksToItsTargetShootsThePlayerAndMovesOnAfterFiftySeconds()
	{
		string text = Run("play 1 1", "wait 8");
		var soldier = Find<ActivityEnemy>("EnemySoldier(Clone)");
		Assert.Equal("(-8.0, 0.0, 10.0)", At(soldier));
		Assert.Contains("Enemy-SoldierReachedAtTarget\nLEVEL < 3\n", text);
		Assert.Contains("NUM IS 1\nSound: Play shootSound0\nLight on: MuzzleLight0\nEmit: MuzzleFlash0\nEmit: GunSmoke0\nEmit: BulletTrace0\n"
			+ "Emit: BulletDebris0\nI AM THERE Gun index is 0\nPlayer health: 98\n", text);
		Assert.True(soldier.arrow.activeSelf);

		Assert.Contains("Enemy-SoldierReachedAtTarget", Run("wait 52"));
		Assert.Contains(At(soldier), new[] { "(-4.0, 0.0, 10.0)", "(0.0, 0.0, 10.0)" });
	}

	[Fact]
	public void ShotsFromBehindAWallLeaveThatWallsHitEffect()
	{
		var generate = Generate();
		foreach (int target in new[] { 1, 2, 4, 5 })
			generate.GenerateEnemyAt(2, target);
		Run("wait 10");
		foreach (var surface in new[] { "Concrete", "Dirt", "Wood", "Metal" })
			Assert.NotNull(GameObject.Find("Hit" + surface + "(Clone)"));
		Assert.Null(GameObject.Find("HitFlesh(Clone)"));
	}

	[Fact]
	public void StrengthCutsDamageAndDeathRemovesTheBodyLater()
	{
		var generate = Generate();
		generate.GenerateEnemyAt(3, 0);
		var hard = Newest();
		generate.GenerateEnemyAt(2, 3);
		var commando = Newest();
		Run("wait 0.1");
		hard.DecreaseHealth(100);
		commando.DecreaseHealth(100);
		Assert.Equal(new[] { 50f, 75f }, new[] { (float)Get(hard, "enemyHealth"), (float)Get(commando, "enemyHealth") });
		Assert.Contains("Enemy killed: 1 of 3", Run("send EnemyHard(Clone) DecreaseHealth 0"));

		var soldier = Find<ActivityEnemy>("EnemySoldier(Clone)");
		Assert.Contains("Enemy killed: 2 of 3\n4-GenerateEnemyAt- Which: 3", Run("send EnemySoldier(Clone) DecreaseHealth 100"));
		Assert.True(soldier.GetComponent<Animator>().GetBool("Die"));
		Run("wait 2.3");
		Assert.NotNull(GameObject.Find("EnemySoldier(Clone)"));
		Run("wait 0.2");
		Assert.Null(GameObject.Find("EnemySoldier(Clone)"));
	}

	[Fact]
	public void ParachuteEnemyLandsShootsAndThrowsAGrenade()
	{
		Generate();
		GenerateEnemies.index = 3;
		Run("send GenerateEnemies GenerateParachutEnemy");
		var enemy = Find<ActivityEnemy>("EnemyParachute(Clone)");
		Assert.False(enemy.GetComponent<CharacterController>().enabled);
		string landed = Run("send EnemyParachute(Clone) ParachuteEnemyStart", "wait 3");
		Assert.Contains("Parachute Enemy Strat\nEnemy-SoldierReachedAtTarget", landed);
		Assert.Contains("Player health: 98", landed);

		SettingsGame.SetMGWarningOn(1);
		Run("send EnemyParachute(Clone) EnemyThrowGrenadeAfterWait");
		Assert.True(enemy.grenadeWarnings[1].activeSelf);
		Assert.False(enemy.weapons.activeSelf);
		Run("send EnemyParachute(Clone) EnemyThrowingGrenade");
		Assert.Equal(1100f, GameObject.Find("Grenade(Clone)").rigidbody.force.magnitude, 1);
		Run("send EnemyParachute(Clone) EnemyThrowingGrenadeEnd");
		Assert.True(enemy.weapons.activeSelf);
		Assert.False(enemy.grenadeWarnings[1].activeSelf);
		Assert.Equal(0, SettingsGame.GetMGWarningOn());
	}

	[Fact]
	public void BulletDamageFollowsMissionAndLevel()
	{
		var cases = new[] { new[] { 1, 1, 2, 2 }, new[] { 1, 4, 2, 3 }, new[] { 1, 8, 2, 4 }, new[] { 1, 11, 1, 2 },
			new[] { 2, 12, 2, 2 }, new[] { 2, 14, 2, 4 }, new[] { 2, 18, 3, 6 }, new[] { 2, 21, 1, 2 }, new[] { 3, 25, 2, 4 } };
		foreach (var c in cases)
		{
			Run("play " + c[0] + " " + c[1], "wait 0.2");
			Assert.InRange(Find<GunCollectionEnemy>("Weapons").BulletDamage, c[2], c[3]);
		}
	}

	[Fact]
	public void GunsCycleAndAllButTheFirstDropAShell()
	{
		Generate();
		var guns = Find<GunCollectionEnemy>("Weapons");
		Run("send Weapons MakeGunActive");
		Assert.Equal(new[] { false, true }, guns.guns.Select(g => g.activeSelf));
		Assert.Contains("Sound: Play shootSound1\nLight on: MuzzleLight1\nEmit: MuzzleFlash1\nEmit: GunSmoke1\nEmit: BulletTrace1\nEmit: BulletDebris1\nI AM THERE\n", Run("wait 8"));
		var shell = GameObject.Find("BulletShell(Clone)");
		Assert.Equal("(0.0, 60.0, 0.0)", shell.rigidbody.force.ToString());
		Assert.Equal(0.3f, shell.GetComponent<AudioSource>().volume);
		Run("send Weapons MakeGunActive");
		Assert.Equal(new[] { true, false }, guns.guns.Select(g => g.activeSelf));

		SettingsGame.SetSoundOn(0);
		string silent = Run("send EnemySoldier(Clone) DecreaseHealth 0", "wait 10");
		Assert.Contains("NUM IS 1\nLight on: MuzzleLight0", silent);
		Assert.DoesNotContain("Sound: Play shootSound", silent);
	}

	[Fact]
	public void ShotLightFlashesForAFifthOfASecondAndParticlesEmit()
	{
		Generate();
		Assert.Equal("Light on: MuzzleLight0\n", Run("send MuzzleLight0 ShowGunShotEffect", "wait 0.1"));
		Assert.Equal("Light off: MuzzleLight0\n", Run("wait 0.2"));
		Assert.Equal("Emit: GunSmoke0\n", Run("send GunSmoke0 ShowGunShotEffect"));
	}

	[Fact]
	public void GrenadeSpinsExplodesWithSoundAndMarksThePlayerOnce()
	{
		Generate();
		var prefab = Find<ActivityEnemy>("EnemySoldier(Clone)").grenade;
		var grenade = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		Run("wait 0.1");
		Assert.NotEqual(Quaternion.identity, grenade.transform.rotation);
		grenade.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Ground") { tag = "Terrain" } });
		var still = grenade.transform.rotation;
		Run("wait 0.1");
		Assert.Equal(still, grenade.transform.rotation);

		Assert.Contains("Sound: Play explosion", Run("wait 9.5"));
		var explosion = GameObject.Find("GrenadeExplosion(Clone)");
		explosion.SendMessage("OnTriggerStay", Find<BoxCollider>("ConcreteWall"));
		Assert.True((bool)Get(explosion.GetComponent<GrenadeEffect>(), "decreaseHealthOnce"));
		explosion.SendMessage("OnTriggerStay", Find<BoxCollider>("Player"));
		Assert.False((bool)Get(explosion.GetComponent<GrenadeEffect>(), "decreaseHealthOnce"));
		Run("wait 4.1");
		Assert.Null(GameObject.Find("GrenadeExplosion(Clone)"));

		SettingsGame.SetSoundOn(0);
		Object.Instantiate(prefab.GetComponent<GrenadeEffect>().grenadeExplosion, Vector3.zero, Quaternion.identity);
		Assert.Contains("Sound: Stop explosion", Run("wait 0.1"));
	}
}
