using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	// What the gameplay scene leaves behind: mission, level and result; then the game over scene.
	static string Over(int mission, int level, int status)
	{
		Run("load Select-Mission-Desert", "wait 0.1");
		SettingsGame.SetGameMission(mission);
		SettingsGame.SetGameLevelM1(level);
		SettingsGame.SetGameLevelM2(level);
		SettingsGame.SetGameLevelM3(level);
		SettingsGame.SetGameStatus(status);
		return Run("load GameOver", "wait 0.1");
	}

	[Fact]
	public void GameOverShowsItsResultAndLeadsOn()
	{
		Assert.Contains("Label: Get Free Air Strike", Over(1, 3, 6));
		Assert.Contains("Label: Time Out", Run("click btnCancelVideo_R", "wait 0.05"));
		Assert.DoesNotContain("LoadLevel", Run("click btnNextLevel_R"));
		Assert.Contains("AdMob interstitial\nSound: PlayOneShot btnClick\nLoadLevel: Loading", Run("click btnReplay_R"));
		Assert.Equal(3, SettingsGame.GetGameLevelM1());

		Assert.Contains("Analytics event: StageStatus, Level Clear, 0", Over(1, 3, 4));
		Assert.Contains("Label: Mission Accomplished", Run("click btnCancelVideo_R", "wait 0.05"));
		Assert.Contains("LoadLevel: Loading", Run("click btnNextLevel_R"));
		Assert.Equal(4, SettingsGame.GetGameLevelM1());

		string third = Over(1, 3, 5);
		Assert.Contains("Analytics event: StageStatus, Level Failed, 0\nLabel: Mission Failed", third);
		Assert.DoesNotContain("Air Strike", third);
		Assert.Contains("AdMob interstitial\nLoadLevel: Mainmenu", Run("click btnBack_R"));
		Over(1, 3, 5);
		Assert.Contains("LoadLevel: Mainmenu", Run("click btnCancelVideo_R", "click btnLevelSelection_R"));
		Over(1, 3, 5);
		Assert.Contains("Sound: PlayOneShot btnClick\nLoadLevel: Mainmenu", Run("key Escape"));
	}

	[Fact]
	public void WinsUnlockLevelsMissionsAndGunsAsWritten()
	{
		Over(1, 1, 4);
		SettingsGame.SetGameLevelM1Unlocked(3);
		Over(1, 1, 4);
		Over(1, 6, 4);
		Assert.Equal(new[] { 3, 1, 1 }, new[] { SettingsGame.GetGameLevelM1Unlocked(), SettingsGame.GetChangeGunbtnM1(), SettingsGame.GetMissionUnlocked() });
		Over(1, 10, 5);
		Assert.Equal(1, SettingsGame.GetMissionUnlocked());
		Over(1, 10, 4);
		Assert.Equal(new[] { 2, 2 }, new[] { SettingsGame.GetMissionUnlocked(), SettingsGame.GetGameLevelM2Unlocked() });

		Over(2, 11, 4);
		Over(2, 11, 4);
		Over(2, 16, 4);
		Over(2, 20, 4);
		Assert.Equal(new[] { 1, 3, 3, 22 }, new[] { SettingsGame.GetChangeGunbtnM2(), SettingsGame.GetGameLevelM2Unlocked(),
			SettingsGame.GetMissionUnlocked(), SettingsGame.GetGameLevelM3Unlocked() });

		SettingsGame.SetMissionUnlocked(1);
		Over(3, 21, 4);
		Over(3, 21, 4);
		Over(3, 26, 4);
		Over(3, 30, 4);
		Assert.Equal(new[] { 1, 23, 2 }, new[] { SettingsGame.GetChangeGunbtnM3(), SettingsGame.GetGameLevelM3Unlocked(), SettingsGame.GetMissionUnlocked() });
	}

	[Fact]
	public void RewardVideoPlaysThroughAndAddsOneAirStrike()
	{
		Over(1, 2, 4);
		string watched = Run("click btnWatchVideo_R", "wait 0.2");
		Assert.Contains("Heyzap reward video: default\nAnalytics screen: Reward Video Started\nHeyzapAds show\nHeyzapAds incentivized_result_complete\nAir strikes: 2", watched);
		Assert.Contains("Label: Mission Accomplished", watched);
		Assert.Equal(2, SettingsGame.GetAirStrike());
		Assert.DoesNotContain("Air Strike", Over(1, 2, 4));

		SetStatic<GameOver>("isShowPopupAdd", true);
		SettingsGame.SetCounter(0);
		Over(1, 2, 4);
		Find<GameOver>("GameOver").showAdsRewardSuccess = true;
		Assert.Contains("Label: Congratulation!\nLabel: You have received 1 Air Strike...", Run("wait 0.05"));
		string closed = Run("click btnCloseVideo_R", "wait 0.05");
		Assert.Contains("Reward_Value_Counter: 1\nAnalytics event: Reward Video Status:, Completed :, 1\nLabel: Mission Accomplished", closed);
		Assert.Equal(1, SettingsGame.GetCounterRewardvideo());
	}
}
