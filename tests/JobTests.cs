using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test a job of shared/JOBS.md, through the example's scenes and the frame loop.</summary>
public class JobTests
{
	[Fact]
	public void StartUpChainReachesTheTitleWithMusic()
	{
		Play play = new Play();
		play.Wait(2.9f);
		Assert.True(Play.Shown("Preloader_GLEY"));
		play.Wait(0.5f);
		Assert.False(Play.Shown("Preloader_GLEY"));
		play.Click(1216, 680);
		play.Wait(1);
		Assert.False(Play.Shown("TitleScreen"));
		play.Wait(9);
		play.Click(1216, 680);
		play.Wait(2.5f);
		Assert.Contains("Handheld.PlayFullScreenMovie IntroVideo.mp4", Host.requests);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.True(Play.Shown("PlayButton_TitleScreen"));
		Assert.True(Play.Playing("MainSound"));
	}
}
