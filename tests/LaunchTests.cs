using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void LaunchPlaysOpeningMusicAndCountsTheLaunch()
	{
		Engine.Run(0.1f);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(game.openAduio, game.audio.clip);
		Assert.True(game.audio.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("count"));
		Scene.Build();
		Engine.Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("count"));
	}
}
