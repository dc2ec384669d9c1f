using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithMusicAnalyticsOnceAndAds()
	{
		SetStatic<MainMenu>("isStartSessionAnalytics", false);
		string first = Run("load Mainmenu", "wait 0.05");
		Assert.Contains("Sound: Play bgMainMusic", first);
		Assert.Contains("Analytics session started\nAnalytics screen: MainMenu\nHeyzap started", first);
		Assert.True(HZIncentivizedAd.isAvailable("default"));

		SettingsGame.SetMusicOn(0);
		string again = Run("load Mainmenu", "wait 0.05");
		Assert.DoesNotContain("Analytics", again);
		Assert.DoesNotContain("bgMainMusic", again);
		Assert.Contains("Sound: Play bgMainMusic", Run("click btnMusic_R"));
	}

	[Fact]
	public void StartClicksAndLoadsMissionSelection()
	{
		Assert.Contains("Sound: PlayOneShot btnClick\nLoadLevel: Select-Mission-Desert", Run("click btnStart_R"));
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		string text = Run("click Link1BtnR", "click Link2BtnR", "click Link3BtnR", "click btnRateUs_R", "click btnMoreGames_R", "click btnPolicy_R");
		Assert.Equal(6, text.Split("OpenURL: https://").Length - 1);
		Assert.Contains("id=com.example.call.of.sniper.assassin", text);
		Assert.EndsWith("OpenURL: https://www.example.com/privacy-policy\n", text);
	}

	[Fact]
	public void MusicAndSoundTogglesAreStoredAndHeard()
	{
		Assert.Contains("Sound: Stop bgMainMusic", Run("click btnMusic_R"));
		Assert.Equal(0, SettingsGame.GetMusicOn());
		Assert.Contains("Sound: Play bgMainMusic", Run("click btnMusic_R"));
		Assert.Equal(1, SettingsGame.GetMusicOn());

		Run("click btnSound_R");
		Assert.Equal(0, SettingsGame.GetSoundOn());
		Assert.DoesNotContain("btnClick", Run("click btnStart_R"));
	}

	[Fact]
	public void ExitShowsThePopupThatQuitsOrReturns()
	{
		string exit = Run("click btnExit_R");
		Assert.Contains("Analytics screen: Exit PopUp Screen \nHeyzap interstitial: default", exit);
		Assert.True(ExitGame.isExitPopup);
		Assert.DoesNotContain("LoadLevel", Run("click btnStart_R"));

		Run("click btnNo_R");
		Assert.False(ExitGame.isExitPopup);
		Assert.Contains("LoadLevel: Select-Mission-Desert", Run("click btnStart_R"));

		Run("load Mainmenu", "key Escape");
		Assert.True(GameObject.Find("Exitpopup").activeInHierarchy);
		Assert.Contains("Application.Quit", Run("click btnYes_R"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void IntroEventsKillTheEnemyAndLetTheHeroStand()
	{
		var enemy = GameObject.Find("Enemy");
		string shot = Run("send MainMenu KillEnemy", "wait 0.3");
		Assert.True(enemy.GetComponent<Animator>().enabled);
		Assert.Contains("Sound: PlayOneShot Shoot\nSound: PlayOneShot Hit", shot);
		Assert.NotNull(GameObject.Find("Enemy_Blood"));

		Run("wait 1.5");
		Assert.Null(GameObject.Find("Enemy_Blood"));
		Assert.NotNull(GameObject.Find("Enemy"));
		Run("wait 1.5");
		Assert.Null(GameObject.Find("Enemy"));

		Assert.Contains("Animator stopped: MainMenu", Run("send MainMenu StopAnimatior"));
		Run("send MainMenu LetHeroStand");
		Assert.True(Find<Animator>("Hero").GetBool("Stand"));
	}

	[Fact]
	public void ShareButtonSwapsOnPressAndSharesOnRelease()
	{
		var button = Find<MainMenuShareButtons>("twitter");
		var inset = button.guiBtn.pixelInset;
		Engine.Mouse(inset.x + 1, Screen.height - inset.y - 1, true, false);
		Engine.Frame();
		Assert.Same(button.imgActive, button.guiBtn.texture);

		Assert.Contains("ShareButton\nShare: ||", Run("click guiBtn twitter"));
		Assert.Same(button.imgSimple, button.guiBtn.texture);
	}
}
