using UnityEngine;
using Xunit;

public class AudioAndSettingsTests : GameTest
{
	[Fact]
	public void MusicPlaysTheAskedClipOnlyWhileMusicIsOn()
	{
		Assert.Contains("Sound: Stop bgMainMusic\nSound: Play bgGamePlay", Run("send __MusicGame PlayMusic 3"));
		Assert.Contains("Sound: Stop bgGamePlay\nSound: Play bgGameOver", Run("send __MusicGame PlayMusic 4"));
		Assert.Contains("Sound: Stop bgGameOver\nSound: Play bgMainMusic", Run("send __MusicGame PlayMusic 1"));
		Assert.Equal("Sound: Play bgMainMusic\n", Run("send __MusicGame PlayMusic 1"));
		Assert.Contains("Sound: Play bgGameStartAnim", Run("send __MusicGame PlayMusic 2"));
		Assert.Equal("Sound: Stop bgGameStartAnim\n", Run("send __MusicGame PlayMusic 0"));
		Assert.Contains("Sound: Play bgMainMusic", Run("send __MusicGame ToggleMusic true"));

		SettingsGame.SetMusicOn(0);
		Assert.Equal("Sound: Stop bgMainMusic\n", Run("send __MusicGame PlayMusic 3"));
	}

	[Fact]
	public void SoundsPlayEachClipAndNothingWithSoundOff()
	{
		string text = Run("send __SoundsGame PlayButtonClickSound", "send __SoundsGame AirStrikeSound", "send __SoundsGame PlayObjectHitSound",
			"send __SoundsGame PlayObjectThrowSound", "send __SoundsGame PlayTypingSound", "send __SoundsGame ResultSound 1", "send __SoundsGame ResultSound 0",
			"send __SoundsGame ThrowMsg", "send __SoundsGame HitMsg", "send __SoundsGame SuccessHitMsg", "send __SoundsGame VoiceMsg 1", "send __SoundsGame VoiceMsg 2");
		Assert.Matches("^Sound: PlayOneShot btnClick\nSound: PlayOneShot btnAirStrike\nSound: PlayClipAtPoint paperHit\nSound: PlayClipAtPoint paperThrow\n"
			+ "Sound: PlayOneShot typing\nSound: PlayOneShot win\nSound: PlayOneShot lost\nSound: PlayOneShot throwV[01]\nSound: PlayOneShot hitV[01]\n"
			+ "Sound: PlayOneShot successHit[01]\nSound: PlayOneShot bossComing[01]\nSound: PlayOneShot letsFight\n$", text);

		SettingsGame.SetSoundOn(0);
		Assert.Equal("", Run("send __SoundsGame PlayButtonClickSound", "send __SoundsGame PlayObjectHitSound", "send __SoundsGame VoiceMsg 2"));
		Run("play 1 1", "wait 0.1");
		Assert.Equal(0, SettingsGame.GetSoundOn());
	}

	[Fact]
	public void SettingsAndSoundsKeepOneObjectAcrossScenes()
	{
		var kept = GameObject.Find("__SoundsGame");
		var second = new GameObject("__SoundsGame");
		second.AddComponent<SettingsGame>();
		second.AddComponent<SoundsGame>();
		Run("play 1 1", "wait 0.1", "load GameOver");
		Assert.Same(kept, GameObject.Find("__SoundsGame"));
		Assert.Single(Engine.All<SoundsGame>());
		Assert.Single(Engine.All<SettingsGame>());
	}

	[Fact]
	public void SettingsHaveTheirDefaultsAndTheHighScoreOnlyRises()
	{
		Assert.Equal(new[] { 1, 1, 0, 0, 1, 1, 21, 1, 0 }, new[] { SettingsGame.GetMusicOn(), SettingsGame.GetSoundOn(), SettingsGame.GetGameMission(),
			SettingsGame.GetGameLevelM1(), SettingsGame.GetGameLevelM1Unlocked(), SettingsGame.GetGameLevelM2Unlocked(), SettingsGame.GetGameLevelM3Unlocked(),
			SettingsGame.GetMissionUnlocked(), SettingsGame.GetAdsFree() });
		Assert.False(PlayerPrefs.HasKey("AirStrike"));
		Assert.Equal(1, SettingsGame.GetAirStrike());
		SettingsGame.SetAirStrike(0);
		Assert.Equal(0, SettingsGame.GetAirStrike());

		SettingsGame.SetGameHighScore(10);
		SettingsGame.SetGameHighScore(5);
		Assert.Equal(10, SettingsGame.GetGameHighScore());
	}
}
