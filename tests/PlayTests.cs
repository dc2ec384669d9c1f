using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void LoadingResetsTheGameAndLoadsTheMissionsScene()
	{
		var scenes = new[] { "Gameplay-Desert", "Gameplay-Jungle", "Gameplay-Water lateest" };
		for (int mission = 1; mission <= 3; mission++)
		{
			SettingsGame.SetGameStatus(3);
			SettingsGame.SetMGWarningOn(1);
			SettingsGame.SetEnemyKilled(2);
			Time.timeScale = 0;
			string text = Run("play " + mission + " 12", "wait 0.05");
			Assert.Contains("AdMob banner hidden\n" + mission + "\nLoading complete - Level: 12      Status: 0\nLoadLevel: " + scenes[mission - 1] + "\n", text);
			Assert.Equal(new[] { 1f, 0, 0 }, new[] { Time.timeScale, SettingsGame.GetMGWarningOn(), SettingsGame.GetEnemyKilled() });
		}
		Assert.EndsWith("LoadLevel: Mainmenu\n", Run("play 1 1", "key Escape"));
	}

	[Fact]
	public void PlayBringsEnemiesThatHurtThePlayerUntilTheLevelIsWon()
	{
		string start = Run("play 1 1", "wait 8");
		Assert.Equal(2, SettingsGame.GetGameStatus());
		Assert.Contains("0-GenerateEnemyAt- Which: 1", start);
		Assert.Contains("Player health: 98", start);

		Assert.Contains("Enemy killed: 1 of 3\n1-GenerateEnemyAt- Which: 2", Run("send EnemySoldier(Clone) DecreaseHealth 0"));
		Run("send EnemyCommando(Clone) DecreaseHealth 0");
		string won = Run("send EnemyHard(Clone) DecreaseHealth 0");
		Assert.Contains("Enemy killed: 3 of 3", won);
		Assert.EndsWith("LoadLevel: GameOver\n", won);
		Assert.DoesNotContain("3-GenerateEnemyAt", won);
		Assert.Contains("Label: Mission Accomplished", Run("click btnCancelVideo_R", "wait 0.05"));
	}

	[Fact]
	public void HitsCostHealthOnlyWhilePlayingAndLosingItAllFails()
	{
		Run("play 1 1", "wait 0.1", "send PauseController ChangeGameStatus 3");
		Assert.DoesNotContain("Player health", Run("wait 6"));
		Run("send PauseController ChangeGameStatus 2");
		Assert.DoesNotContain("LoadLevel", Run("send Player DecreaseHealth 60"));
		Assert.Matches("Player health: -?[0-9]\nLoadLevel: GameOver\n$", Run("send Player DecreaseHealth 40"));
		Assert.Contains("Label: Mission Failed", Run("click btnCancelVideo_R", "wait 0.05"));
	}

	[Fact]
	public void PauseStopsTimeAndOffersResumeReplayAndMenu()
	{
		Run("play 1 1", "wait 0.1");
		Find<ActivityPlayer>("Player").isStoreActive = true;
		Assert.DoesNotContain("Back clicked", Run("key Escape"));
		Find<ActivityPlayer>("Player").isStoreActive = false;
		string paused = Run("click btnPause_R");
		Assert.Contains("Paused clicked", paused);
		Assert.Contains("Heyzap interstitial: default", paused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, SettingsGame.GetGameStatus());
		Assert.Equal(3, Get(Find<ActivityPlayer>("Player"), "gameStatus"));
		Assert.DoesNotContain("NUM IS", Run("wait 8"));

		Run("click btnResume_R");
		Assert.Equal(new[] { 1f, 2 }, new[] { Time.timeScale, SettingsGame.GetGameStatus() });
		Assert.Contains("LoadLevel: Loading", Run("click btnPause_R", "click btnReplay_R"));
		Run("wait 0.1", "key Escape");
		Assert.Equal(3, SettingsGame.GetGameStatus());
		string menu = Run("click btnMainmenu_R");
		Assert.Contains("AdMob banner shown\nSound: PlayOneShot btnClick\nLoadLevel: Mainmenu", menu);
		Assert.DoesNotContain("no receiver", menu);
		Assert.Equal(1, Time.timeScale);
	}
}
