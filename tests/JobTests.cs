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

public class MenuJobTests
{
	[Fact]
	public void TitlePlayOpensTheStoryOnceAndStarOpensTheStore()
	{
		Play play = Play.Title();
		play.Go("PlayButton_TitleScreen");
		Assert.True(Play.Shown("StoryPopup"));
		play.Go("CloseBG");
		play.Go("BackButton_Upgrades");
		play.Go("PlayButton_TitleScreen");
		Assert.True(Play.Shown("Upgrades"));
		play.Go("BackButton_Upgrades");
		play.Click("Star");
		Assert.Contains("Rate:Started", GA.API.Design.events);
		Assert.Contains(Host.requests, r => r.StartsWith("OpenURL market://details"));
	}

	[Fact]
	public void ExitConfirmationNoClosesAndYesQuits()
	{
		Play play = Play.Title();
		play.Press("Escape", 0.1f);
		play.Wait(0.5f);
		Assert.True(Play.Shown("ExitConfirmationPopup"));
		play.Go("NoButton_ExitConfirmationPopup", 0.5f);
		Assert.False(Play.Shown("ExitConfirmationPopup"));
		play.Go("BackButton_TitleScreen", 0.5f);
		Assert.True(Play.Shown("ExitConfirmationPopup"));
		play.Click("YesButton_ExitConfirmationPopup");
		Assert.True(Host.quit);
	}

	[Fact]
	public void SettingsToggleSoundAndMusicAndCloseSavesTheVolumes()
	{
		Play play = Play.Title();
		play.Go("SettingsButton_TitleScreen", 0.5f);
		Assert.Equal("SOUND ON", Play.Text("SoundButtonText"));
		play.Go("SoundButton_SettingsPopup", 0.2f);
		play.Go("MusicButton_SettingsPopup", 0.2f);
		Assert.Equal("SOUND OFF", Play.Text("SoundButtonText"));
		Assert.Equal("MUSIC OFF", Play.Text("MusicButtonText"));
		Assert.Equal(0, Play.Sounds.Single(s => s.clip.name == "MainSound").volume);
		play.Go("CloseButton_SettingsPopup", 0.5f);
		Assert.False(Play.Shown("SettingsPopup"));
		Assert.Equal(0, Play.Stored.fxVolume);
		Assert.Equal(0, Play.Stored.musicVolume);
		play.Go("PlayButton_TitleScreen");
		Assert.True(Play.Shown("StoryPopup"));
	}

	[Fact]
	public void StoryPopupShowsTheStoryAndCloseGoesToUpgrades()
	{
		Play play = Play.Title();
		play.Go("PlayButton_TitleScreen");
		Assert.StartsWith("Hey! \n\nMy name is Pepperoni Pepe", Play.Text("StoryText"));
		play.Go("CloseBG");
		Assert.True(Play.Shown("Upgrades"));
		Assert.False(Play.Shown("StoryPopup"));
	}

	[Fact]
	public void UpgradesShowTheCarsAndArrowsWrapRound()
	{
		Play play = Play.Title(Play.Seed(150));
		play.Go("PlayButton_TitleScreen");
		Assert.Equal("150", Play.Text("CashText"));
		Assert.Equal("Scooter", Play.Text("CurrentCarText"));
		Assert.Equal("Owned", Play.Text("Car0ButtonText"));
		play.Go("ArrowRightButton_Upgrades");
		Assert.Equal("Pizzaggio", Play.Text("CurrentCarText"));
		Assert.Equal("Buy\n2000", Play.Text("Car0ButtonText"));
		play.Go("ArrowLeftButton_Upgrades");
		play.Go("ArrowLeftButton_Upgrades");
		Assert.Equal("Hot Transy", Play.Text("CurrentCarText"));
		Assert.True(Play.Shown("Car2Holder"));
		Assert.Equal(0, Play.Stored.currentCar);
		play.Go("NextButton_Upgrades");
		Assert.True(Play.Shown("LevelSelect"));
		play.Go("BackButton_LevelSelect");
		play.Press("Escape", 0.1f);
		play.Wait(1.5f);
		Assert.True(Play.Shown("TitleScreen"));
	}

	[Fact]
	public void BuyingACarPaysOwnsSelectsAndSaves()
	{
		Play play = Play.Title(Play.Seed(2500));
		play.Go("PlayButton_TitleScreen");
		play.Go("ArrowRightButton_Upgrades");
		play.Go("Car0Button_Upgrades", 0.5f);
		Assert.Equal("Buy this car for\n2000?", Play.Text("ExitText"));
		play.Go("YesButton_ExitConfirmationPopup", 0.5f);
		Assert.Equal("Owned", Play.Text("Car0ButtonText"));
		Assert.Equal("500", Play.Text("CashText"));
		Assert.Equal(1, Play.Stored.currentCar);
		Assert.Equal(500, Play.Stored.totalCoins);
		Assert.Equal(0, Play.Stored.carProperties[1].price);
	}

	[Fact]
	public void TooFewCoinsOpenTheShopWhoseRewardsPayOnce()
	{
		Play play = Play.Title(Play.Seed(100));
		play.Go("PlayButton_TitleScreen");
		play.Go("ArrowRightButton_Upgrades");
		play.Go("Car0Button_Upgrades", 0.5f);
		Assert.True(Play.Shown("NotEnoughMoneyPopup"));
		play.Go("YesButton_ExitConfirmationPopup");
		Assert.True(Play.Shown("Shop"));
		play.Go("LikeButton", 0.2f);
		play.Go("LikeButton", 0.2f);
		play.Go("TweetButton", 0.2f);
		Assert.Equal(200, Play.Stored.totalCoins);
		Assert.False(Play.Stored.fbLikeAvailable);
		Assert.Single(FB.posts);
		Assert.Equal(new[] { "Shop:Started", "FbLike:Started", "FbLike:Success", "FbShare:Started", "FbShare:Success" }, GA.API.Design.events);
		play.Go("CloseBG");
		Assert.True(Play.Shown("Upgrades"));
		Assert.Equal("200", Play.Text("CashText"));
	}

	[Fact]
	public void NotEnoughMoneyNoClosesThePopup()
	{
		Play play = Play.Title(Play.Seed(100));
		play.Go("PlayButton_TitleScreen");
		play.Go("ArrowRightButton_Upgrades");
		play.Go("Car0Button_Upgrades", 0.5f);
		play.Go("NoButton_ExitConfirmationPopup", 0.5f);
		Assert.False(Play.Shown("NotEnoughMoneyPopup"));
		play.Go("ArrowRightButton_Upgrades");
		Assert.Equal("Hot Transy", Play.Text("CurrentCarText"));
	}

	[Fact]
	public void LevelSelectShowsTilesAndLoadsTheChosenLevel()
	{
		SavedProperties seed = Play.Seed(0);
		seed.currentLevel = 2;
		seed.levels[0][0].levelStatus = LevelStatus.Good;
		seed.levels[0][1].levelStatus = LevelStatus.Ok;
		seed.levels[0][2].levelStatus = LevelStatus.Unlocked;
		Play play = Play.Title(seed);
		play.Go("PlayButton_TitleScreen");
		play.Go("NextButton_Upgrades");
		Assert.Equal("1", GameObject.Find("Level_1").transform.FindChild("LevelNumber").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("Level_1").transform.FindChild("done").FindChild("x2").gameObject.activeSelf);
		Assert.False(GameObject.Find("Level_1").transform.FindChild("done").FindChild("x1").gameObject.activeSelf);
		Assert.True(GameObject.Find("Level_3").transform.FindChild("selected").gameObject.activeSelf);
		Assert.True(GameObject.Find("Level_4").transform.FindChild("Locked").gameObject.activeSelf);
		Assert.False(GameObject.Find("Level_4").collider.enabled);
		Assert.Equal("locked", GameObject.Find("Level1Button_LevelSelect").GetComponent<SpriteRenderer>().sprite.name);
		play.Go("ArrowRightButton_LevelSelect", 0.5f);
		Assert.Equal(" You only have <color=green>3</color> stars,\n world unlocks at <color=green>26</color>", Play.Text("ExitText"));
		play.Go("NoButton_ExitConfirmationPopup", 0.5f);
		play.Go("Level_2", 0.2f);
		play.Go("NextButton_LevelSelect", 3);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.True(Play.Playing("Ingame"));
	}
}

public class LevelJobTests
{
	[Fact]
	public void PlayingALevelDeliversToEachPointAndCompletesIt()
	{
		Play play = Play.Title(Play.Seed(0));
		play.ToLevel(0);
		Transform car = GameObject.Find("Vehicle").transform;
		Assert.Equal(GameObject.Find("StartPosition").transform.position.z, car.position.z, 1);
		Assert.True(Play.Shown("Arrow"));
		Assert.Equal("0/3", Play.Text("CurrentParkingText"));
		Assert.Equal(0.5f, Play.Sounds.Single(s => s.clip.name == "Car1").volume, 2);
		Program.Command(new[] { "hold", "UpArrow" });
		play.Wait(1);
		Assert.True(Play.Sounds.Single(s => s.clip.name == "Car1").volume > 0.6f);
		play.Wait(0.5f);
		Program.Command(new[] { "release", "UpArrow" });
		Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, car.position) < 12);
		play.Wait(5.5f);
		Assert.Equal("1/3", Play.Text("CurrentParkingText"));
		int cash = int.Parse(Play.Text("CashText"));
		Assert.InRange(cash, 110, 120);
		Assert.True(Play.Shown("DeliveryPoint2"));
		Assert.NotEqual(new Vector3(-10, 0.5f, 0), GameObject.Find("Bot").transform.position);
		play.Deliver();
		play.Deliver();
		Assert.True(Play.Shown("LevelCompletedPopup"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(LevelStatus.Excelent, Play.Stored.levels[0][0].levelStatus);
		Assert.Equal(LevelStatus.Unlocked, Play.Stored.levels[0][1].levelStatus);
		Assert.Equal(1, Play.Stored.currentLevel);
		Assert.Equal(int.Parse(Play.Text("CashText")), Play.Stored.totalCoins);
	}

	[Fact]
	public void InGameMenuPausesResumesAndRestarts()
	{
		Play play = Play.Title(Play.Seed(0));
		play.ToLevel(0);
		play.Go("MenuButton_InGameInterface", 0.5f);
		Assert.True(Play.Shown("InGameMenuPopup"));
		Assert.Equal(0, Time.timeScale);
		play.Go("ResumeButton_InGameMenuPopup", 0.5f);
		Assert.False(Play.Shown("InGameMenuPopup"));
		Assert.Equal(1, Time.timeScale);
		play.Press("Escape", 0.1f);
		play.Wait(0.5f);
		play.Go("RestartButton_InGameMenuPopup", 3);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		play.Deliver();
		Assert.Equal("1/3", Play.Text("CurrentParkingText"));
		play.Go("MenuButton_InGameInterface", 0.5f);
		play.Go("MenuButton_InGameMenuPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
	}

	static Play CompleteFirstLevel()
	{
		Play play = Play.Title(Play.Seed(0));
		play.ToLevel(0);
		play.Deliver();
		play.Deliver();
		play.Deliver();
		return play;
	}

	[Fact]
	public void LevelCompletedPopupShowsTheResultAndNextPlaysOn()
	{
		Play play = CompleteFirstLevel();
		Assert.Equal("Level 1 Complete!", Play.Text("LevelCompletedText"));
		int total = Play.Stored.totalCoins;
		Assert.Equal("Level: " + total + "$", Play.Text("TimeText"));
		Assert.Equal("Total: " + total + "$", Play.Text("DamageText"));
		Assert.True(Play.Shown("Stars3"));
		Assert.False(Play.Shown("Stars1"));
		play.Go("NextLevelButton_LevelCompletedPopup", 3);
		Assert.Equal("Level2", Application.loadedLevelName);
		play.Wait(2);
		Assert.NotEqual("60$", Play.Text("TipText"));
		play.Deliver();
		Assert.Equal("1/3", Play.Text("CurrentParkingText"));
	}

	[Fact]
	public void LevelCompletedMenuGoesToALevelSelectWhoseBackReachesAWorkingGarage()
	{
		Play play = CompleteFirstLevel();
		play.Go("MenuButton_LevelCompletedPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
		Assert.True(Play.Playing("MainSound"));
		play.Go("BackButton_LevelSelect");
		play.Go("ArrowRightButton_Upgrades");
		Assert.Equal("Pizzaggio", Play.Text("CurrentCarText"));
	}

	static Play CompleteLastLevel()
	{
		SavedProperties seed = Play.Seed(0);
		seed.currentLevel = 29;
		seed.worldStatus = new[] { 1, 1, 1 };
		seed.levels[2][9].levelStatus = LevelStatus.Unlocked;
		Play play = Play.Title(seed);
		play.ToLevel(-1);
		play.Deliver();
		play.Deliver();
		play.Deliver();
		return play;
	}

	[Fact]
	public void GameCompletedPopupShowsTheCashAndMenuGoesToTheTitle()
	{
		Play play = CompleteLastLevel();
		Assert.Equal("Level30", Application.loadedLevelName);
		Assert.True(Play.Shown("GameCompletedPopup"));
		Assert.Equal("Total: " + Play.Stored.totalCoins + "$", Play.Text("DamageText"));
		Assert.True(Play.Shown("StarHolder"));
		play.Go("MenuButton_LevelCompletedPopup", 3);
		Assert.True(Play.Shown("TitleScreen"));
	}

	[Fact]
	public void GameCompletedNextGoesToLevelSelect()
	{
		Play play = CompleteLastLevel();
		play.Go("NextLevelButton_LevelCompletedPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
	}

	[Fact]
	public void LevelFailedPopupRestartsOrGoesToTheMenu()
	{
		Play play = Play.Title(Play.Seed(0));
		play.ToLevel(0);
		Singleton<LevelManager>.Instance.LevelFailed();
		play.Wait(0.5f);
		Assert.True(Play.Shown("LevelFailedPopup"));
		play.Go("RestartButton_LevelFailedPopup", 3);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.False(Play.Shown("LevelFailedPopup"));
		Singleton<LevelManager>.Instance.LevelFailed();
		play.Wait(0.5f);
		play.Go("MenuButton_LevelFailedPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
	}
}
