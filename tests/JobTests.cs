/*
 * Plays the game end to end through the Play helper and the frame loop. Each test starts a game
 * (fresh, at the title, or from a seeded save) and drives it with waits, screen clicks, key
 * presses and presses on named buttons. It then asserts on which objects are shown, on-screen
 * texts, playing sounds, the saved properties and the requests recorded in Host. The waits give
 * fades, popups and scene loads time to finish, so shortening one can make an assertion run before
 * the state it checks exists. Private fields and non-public methods are reached by reflection
 * where a test needs a value the game keeps hidden.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One short test a job of shared/JOBS.md, through the example's scenes and the frame loop.</summary>
public class JobTests
{
	[Fact]
	public void StartUpChainReachesTheTitleWithMusic()
	{
		// The preloader is still shown at 2.9 s and gone by 3.4 s. A click then does not bring up
		// the title within a second. After 9 s more, a second click leads 2.5 s later to the intro
		// movie request, MenuScene, the title's play button and MainSound.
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
	public void TitlePlayOpensTheStoryOnceWhoseCloseGoesToUpgradesAndStarOpensTheStore()
	{
		Play play = Play.Title();
		play.Go("PlayButton_TitleScreen");
		StoryPopupView story = GameObject.Find("StoryPopup").GetComponent<StoryPopupView>();
		// The story popup's private titleString is read by reflection and must match the StoryText
		// shown.
		Assert.Equal(typeof(StoryPopupView).GetField("titleString", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(story), Play.Text("StoryText"));
		play.Go("CloseBG");
		Assert.False(Play.Shown("StoryPopup"));
		// After the story closes, the Upgrades back button can be pressed, so closing led to
		// Upgrades. The second Play then opens Upgrades rather than the story, so the story shows
		// only once.
		play.Go("BackButton_Upgrades");
		play.Go("PlayButton_TitleScreen");
		Assert.True(Play.Shown("Upgrades"));
		play.Go("BackButton_Upgrades");
		// The star must both log Rate:Started and record an OpenURL request for the store page.
		play.Click("Star");
		Assert.Contains("Rate:Started", GA.API.Design.events);
		Assert.Contains(Host.requests, r => r.StartsWith("OpenURL market://details"));
	}

	[Fact]
	public void ExitConfirmationNoClosesAndYesQuits()
	{
		Play play = Play.Title();
		// Escape is held for 0.1 s and the popup gets 0.5 s to open. The title's back button later
		// reopens the same confirmation, and Yes sets Host.quit.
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
		// With music off, the title's MainSound source sits at volume 0. Closing then writes both
		// volumes, as 0, to the save.
		Assert.Equal(0, Play.Sounds.Single(s => s.clip.name == "MainSound").volume);
		play.Go("CloseButton_SettingsPopup", 0.5f);
		Assert.False(Play.Shown("SettingsPopup"));
		Assert.Equal(0, Play.Stored.fxVolume);
		Assert.Equal(0, Play.Stored.musicVolume);
		// Settings do not use up the story: the first Play still opens StoryPopup.
		play.Go("PlayButton_TitleScreen");
		Assert.True(Play.Shown("StoryPopup"));
	}

	[Fact]
	public void UpgradesShowTheCarsAndArrowsWrapRound()
	{
		Play play = Play.Title(Play.Seed(150));
		play.Go("PlayButton_TitleScreen");
		// A seed of 150 coins shows as CashText 150, with the first car owned and selected.
		Assert.Equal("150", Play.Text("CashText"));
		Assert.Equal("Scooter", Play.Text("CurrentCarText"));
		Assert.Equal("Owned", Play.Text("Car0ButtonText"));
		play.Go("ArrowRightButton_Upgrades");
		Assert.Equal("Pizzaggio", Play.Text("CurrentCarText"));
		Assert.Equal("Buy\n2000", Play.Text("Car0ButtonText"));
		// The arrows wrap: right from Scooter gives Pizzaggio, and two lefts pass Scooter and wrap
		// to Hot Transy, whose Car2Holder is shown. Browsing leaves the saved currentCar at 0.
		play.Go("ArrowLeftButton_Upgrades");
		play.Go("ArrowLeftButton_Upgrades");
		Assert.Equal("Hot Transy", Play.Text("CurrentCarText"));
		Assert.True(Play.Shown("Car2Holder"));
		Assert.Equal(0, Play.Stored.currentCar);
		play.Go("NextButton_Upgrades");
		Assert.True(Play.Shown("LevelSelect"));
		play.Go("BackButton_LevelSelect");
		// Escape from Upgrades returns to the title within 1.5 s.
		play.Press("Escape", 0.1f);
		play.Wait(1.5f);
		Assert.True(Play.Shown("TitleScreen"));
	}

	[Fact]
	public void BuyingACarPaysOwnsSelectsAndSaves()
	{
		// With 2500 coins and a 2000 price, confirming leaves 2500 − 2000 = 500. It selects car 1
		// and stores that car's price as 0, and the button reads Owned.
		Play play = Play.BuySecondCar(2500);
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
		// 100 coins fall short of the 2000 price, so the not-enough-money popup opens, and its Yes
		// leads to the shop.
		Play play = Play.BuySecondCar(100);
		Assert.True(Play.Shown("NotEnoughMoneyPopup"));
		play.Go("YesButton_ExitConfirmationPopup");
		Assert.True(Play.Shown("Shop"));
		play.Go("LikeButton", 0.2f);
		play.Go("LikeButton", 0.2f);
		play.Go("TweetButton", 0.2f);
		// Like is pressed twice, but the event list holds one FbLike pair and fbLikeAvailable
		// turns false, so only the first press paid. The coins end at 200 after the tweet.
		Assert.Equal(200, Play.Stored.totalCoins);
		Assert.False(Play.Stored.fbLikeAvailable);
		Assert.Single(FB.posts);
		Assert.Equal(new[] { "Shop:Started", "FbLike:Started", "FbLike:Success", "FbShare:Started", "FbShare:Success" }, GA.API.Design.events);
		// Closing the shop returns to Upgrades, which shows the new total.
		play.Go("CloseBG");
		Assert.True(Play.Shown("Upgrades"));
		Assert.Equal("200", Play.Text("CashText"));
	}

	[Fact]
	public void NotEnoughMoneyNoClosesThePopup()
	{
		Play play = Play.BuySecondCar(100);
		// No closes the popup and leaves Upgrades usable: right from Pizzaggio gives Hot Transy.
		play.Go("NoButton_ExitConfirmationPopup", 0.5f);
		Assert.False(Play.Shown("NotEnoughMoneyPopup"));
		play.Go("ArrowRightButton_Upgrades");
		Assert.Equal("Hot Transy", Play.Text("CurrentCarText"));
	}

	[Fact]
	public void LevelSelectShowsTilesAndLoadsTheChosenLevel()
	{
		// The seed rates levels 1 to 3 as Good, Ok and Unlocked and sets currentLevel 2. That
		// index is zero-based, so Level_3 carries the selected mark, while Level_4 stays locked
		// with its collider off.
		SavedProperties seed = Play.Seed(0);
		seed.currentLevel = 2;
		seed.levels[0][0].levelStatus = LevelStatus.Good;
		seed.levels[0][1].levelStatus = LevelStatus.Ok;
		seed.levels[0][2].levelStatus = LevelStatus.Unlocked;
		Play play = Play.Title(seed);
		play.Go("PlayButton_TitleScreen");
		play.Go("NextButton_Upgrades");
		Assert.Equal("1", GameObject.Find("Level_1").transform.FindChild("LevelNumber").GetComponent<TextMesh>().text);
		// A Good result shows the x2 mark, not x1, on the first tile.
		Assert.True(GameObject.Find("Level_1").transform.FindChild("done").FindChild("x2").gameObject.activeSelf);
		Assert.False(GameObject.Find("Level_1").transform.FindChild("done").FindChild("x1").gameObject.activeSelf);
		Assert.True(GameObject.Find("Level_3").transform.FindChild("selected").gameObject.activeSelf);
		Assert.True(GameObject.Find("Level_4").transform.FindChild("Locked").gameObject.activeSelf);
		Assert.False(GameObject.Find("Level_4").collider.enabled);
		Assert.Equal("locked", GameObject.Find("Level1Button_LevelSelect").GetComponent<SpriteRenderer>().sprite.name);
		// With too few stars, the right arrow opens the confirmation with the lock message instead
		// of showing the next world.
		play.Go("ArrowRightButton_LevelSelect", 0.5f);
		Assert.Equal(" You only have <color=green>3</color> stars,\n world unlocks at <color=green>26</color>", Play.Text("ExitText"));
		play.Go("NoButton_ExitConfirmationPopup", 0.5f);
		// Choosing Level_2 and then Next loads Level2 within 3 s, with the Ingame music playing.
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
		// Level1 puts the car at StartPosition and shows only the arrow and the first delivery
		// point, and the engine sound idles at 0.5.
		Assert.Equal(GameObject.Find("StartPosition").transform.position.z, car.position.z, 1);
		Assert.True(Play.Shown("Arrow"));
		Assert.False(Play.Shown("DeliveryPoint2"));
		Assert.Equal("0/3", Play.Text("CurrentParkingText"));
		Assert.Equal(0.5f, Play.Sounds.Single(s => s.clip.name == "Car1").volume, 2);
		// Holding UpArrow for 1.5 s drives the car: the engine volume rises above 0.6 and the main
		// camera follows within 12 units.
		Program.Command(new[] { "hold", "UpArrow" });
		play.Wait(1);
		Assert.True(Play.Sounds.Single(s => s.clip.name == "Car1").volume > 0.6f);
		play.Wait(0.5f);
		Program.Command(new[] { "release", "UpArrow" });
		Assert.True(Vector3.Distance(GameObject.Find("Main Camera").transform.position, car.position) < 12);
		play.Wait(5.5f);
		Assert.Equal("1/3", Play.Text("CurrentParkingText"));
		// The private earnedTip is read by reflection. Cash is (pizza money + tip) × (currentCar +
		// 1); with the seeded car 0 the factor is 1, so cash equals pizza money plus tip.
		int tip = (int)typeof(LevelManager).GetField("earnedTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Singleton<LevelManager>.Instance);
		Assert.Equal((Play.Status.GetPizzaMoney() + tip) * (Play.Status.savedProperties.currentCar + 1) + "", Play.Text("CashText"));
		Assert.True(Play.Shown("DeliveryPoint2"));
		Assert.False(Play.Shown("DeliveryPoint1"));
		// By now the bot must have moved off (-10, 0.5, 0).
		Assert.NotEqual(new Vector3(-10, 0.5f, 0), GameObject.Find("Bot").transform.position);
		play.Deliver();
		play.Deliver();
		// The third delivery completes the level: timeScale drops to 0, level 1 is rated Excelent
		// and level 2 unlocked, currentLevel becomes 1, and the saved coins equal the shown cash.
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
		// The in-game menu pauses with timeScale 0, and Resume sets it back to 1; Escape later
		// opens the same menu.
		Assert.Equal(0, Time.timeScale);
		play.Go("ResumeButton_InGameMenuPopup", 0.5f);
		Assert.False(Play.Shown("InGameMenuPopup"));
		Assert.Equal(1, Time.timeScale);
		play.Press("Escape", 0.1f);
		play.Wait(0.5f);
		// Restart reloads Level1 with time running again and the parking count back at 0, so one
		// delivery reads 1/3.
		play.Go("RestartButton_InGameMenuPopup", 3);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		play.Deliver();
		Assert.Equal("1/3", Play.Text("CurrentParkingText"));
		play.Go("MenuButton_InGameInterface", 0.5f);
		play.Go("MenuButton_InGameMenuPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
	}

	/// <summary>
	/// Completes Level1 from a seed of 0 coins, so that level's earnings make up the whole saved
	/// total.
	/// </summary>
	static Play CompleteFirstLevel() { return Play.CompleteLevel(Play.Seed(0), 0); }

	[Fact]
	public void LevelCompletedPopupShowsTheResultAndNextPlaysOn()
	{
		Play play = CompleteFirstLevel();
		Assert.Equal("Level 1 Complete!", Play.Text("LevelCompletedText"));
		int total = Play.Stored.totalCoins;
		// With no starting coins, the Level and Total lines show the same number; they are held in
		// TimeText and DamageText.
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
		int loaded = 0;
		// Counts interface loads during the move to LevelSelect; exactly one must happen.
		Singleton<GameManager>.Instance.GetAssetLoader().onInterfaceWasLoaded += name => loaded++;
		play.Go("MenuButton_LevelCompletedPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
		Assert.Equal(1, loaded);
		// Leaving the level brings MainSound back, and Back from LevelSelect reaches an Upgrades
		// screen whose arrows still work.
		Assert.True(Play.Playing("MainSound"));
		play.Go("BackButton_LevelSelect");
		play.Go("ArrowRightButton_Upgrades");
		Assert.Equal("Pizzaggio", Play.Text("CurrentCarText"));
	}

	static Play CompleteLastLevel()
	{
		SavedProperties seed = Play.Seed(0);
		// currentLevel 29 is zero-based and leads to Level30, as the test asserts. Its entry
		// levels[2][9] is unlocked, and all three worlds are opened.
		seed.currentLevel = 29;
		seed.worldStatus = new[] { 1, 1, 1 };
		seed.levels[2][9].levelStatus = LevelStatus.Unlocked;
		return Play.CompleteLevel(seed, -1);
	}

	[Fact]
	public void GameCompletedPopupShowsTheCashAndMenuGoesToTheTitle()
	{
		Play play = CompleteLastLevel();
		Assert.Equal("Level30", Application.loadedLevelName);
		// After the last level the game-completed popup shows, with the total and the stars, and
		// its menu button leads to the title.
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
		// Unlike Menu, Next from the game-completed popup leads to LevelSelect.
		play.Go("NextLevelButton_LevelCompletedPopup", 3);
		Assert.True(Play.Shown("LevelSelect"));
	}

	[Fact]
	public void LevelFailedPopupRestartsOrGoesToTheMenu()
	{
		SavedProperties seed = Play.Seed(0);
		// currentLevel is 4, yet ToLevel(0) loads Level1, as the restart check confirms.
		// LevelFailed is called directly rather than played to, and the popup gets 0.5 s to open.
		seed.currentLevel = 4;
		Play play = Play.Title(seed);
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

public class ServiceJobTests
{
	/// <summary>
	/// Reads the ad library's banner flag, so each step can check whether a banner is up.
	/// </summary>
	static bool Banner { get { return AdmobAdLib.AdmobAd.Instance().bannerShown; } }

	[Fact]
	public void AdsShowTheFullScreenAdBannersInterstitialsAndUnityAds()
	{
		// The logo and video are skipped and showGuiButtons is on. The later clicks at fixed
		// screen points toggle the banner and spend and reload the interstitial.
		Play play = new Play("showLogo=false", "showVideo=false", "showGuiButtons=true");
		play.Wait(0.5f);
		Assert.True(Banner);
		play.Click(1216, 680);
		Assert.True(Banner);
		play.Wait(10);
		play.Click(1216, 680);
		// The second click leaves the banner hidden, and 2.5 s later the title is up.
		Assert.False(Banner);
		play.Wait(2.5f);
		Assert.True(Play.Shown("TitleScreen"));
		play.Click(340, 590);
		Assert.True(Banner);
		play.Click(566, 590);
		Assert.False(Banner);
		AdvertisementManager ads = GameObject.Find("GameManager").GetComponent<AdvertisementManager>();
		Assert.True(ads.IsInterstitialLoaded());
		// This click uses up the interstitial, and it is loaded again 0.1 s later.
		play.Click(113, 390);
		Assert.False(ads.IsInterstitialLoaded());
		play.Wait(0.1f);
		Assert.True(ads.IsInterstitialLoaded());
		play.ToLevel(0);
		// No Unity ad is shown on entering a level. One is shown on restarting from the in-game
		// menu, which also resets the parking count.
		Assert.Equal(0, UnityEngine.Advertisements.Advertisement.shown);
		play.Go("MenuButton_InGameInterface", 0.5f);
		play.Go("RestartButton_InGameMenuPopup", 3);
		Assert.Equal(1, UnityEngine.Advertisements.Advertisement.shown);
		Assert.Equal("0/3", Play.Text("CurrentParkingText"));
		play.Click(113, 590);
		play.Wait(0.1f);
		Assert.True(Banner);
	}

	[Fact]
	public void TheWholeSaveSurvivesARestart()
	{
		Play play = Play.BuySecondCar(2500);
		play.Go("YesButton_ExitConfirmationPopup", 0.5f);
		// A second game starts over the same save with logo, ads and video off. After 2.5 s it
		// holds what the purchase wrote: 500 coins, car 1 and price 0.
		new Play(false, null, "showLogo=false", "ads=false", "showVideo=false").Wait(2.5f);
		Assert.Equal(500, Play.Status.savedProperties.totalCoins);
		Assert.Equal(1, Play.Status.savedProperties.currentCar);
		Assert.Equal(0, Play.Status.savedProperties.carProperties[1].price);
	}

	[Fact]
	public void TextsAreReadFromGameTextXml()
	{
		Play.Title();
		IMultilanguage texts = Singleton<GameManager>.Instance.GetTextmanager();
		// play_id is looked up by the enum member's name.
		Assert.Equal("Play", texts.GetText(TextIds.play_id.ToString()));
		TextMesh mesh = new GameObject("Label").AddComponent<TextMesh>();
		mesh.gameObject.AddComponent<MeshRenderer>();
		// The mesh gets a MeshRenderer first; the call then writes the text for aaa_id into it.
		texts.GetTextWithoutFormating("aaa_id", mesh);
		Assert.Equal("aaa", mesh.text);
		texts.SetCurrentLanguage(SuportedLanguages.FR);
		Assert.Throws<System.NullReferenceException>(() => texts.GetText("play_id"));
		// English is set back, so the shared text manager is left in its usual language.
		texts.SetCurrentLanguage(SuportedLanguages.EN);
	}

	[Fact]
	public void SoundsPlayFadeStopAndFollowTheVolumes()
	{
		Play play = Play.Title();
		ISound sound = Singleton<GameManager>.Instance.GetSoundManager();
		// The loop sound fades in, to about half volume after 0.5 s and full after 1.5 s, while
		// MainSound has stopped.
		sound.AddLoopSound("Ingame", true, true);
		play.Wait(0.5f);
		AudioSource music = Play.Sounds.Single(s => s.clip.name == "Ingame");
		Assert.InRange(music.volume, 0.4f, 0.6f);
		play.Wait(1);
		Assert.Equal(1, music.volume);
		Assert.False(Play.Playing("MainSound"));
		new GameObject("Title").AddComponent<AnimationEvents>().PlayPopSound();
		sound.AddFxSound("Hit");
		SpecialSounds engine = new SpecialSounds("Car1");
		sound.AddSpecialSound(engine);
		// An fx volume of 0.5 reaches both the pop sound played by the animation event and the
		// special engine sound.
		sound.SetFxVolume(0.5f);
		Assert.Equal(0.5f, Play.Sounds.Single(s => s.clip.name == "Pop3").volume);
		Assert.Equal(0.5f, engine.audioSource.volume);
		// After 1.1 s the Hit one-shot has ended, while Car1 still plays.
		play.Wait(1.1f);
		Assert.False(Play.Playing("Hit"));
		Assert.True(Play.Playing("Car1"));
		// Toggling music sets it to 0. It is toggled back before the fade-out stops every sound
		// within 1.1 s.
		sound.ChangeMusicState();
		Assert.Equal(0, music.volume);
		sound.ChangeMusicState();
		sound.StopSoundsWithFade();
		play.Wait(1.1f);
		Assert.Empty(Play.Sounds);
		sound.DestroySpecialSound(engine);
		// Destroying the special sound and all sounds removes every AudioSource under GUICamera by
		// the next frame.
		sound.DestroyAllSounds();
		play.Wait(0.1f);
		Assert.Empty(GameObject.Find("GUICamera").GetComponentsInChildren<AudioSource>());
	}
}

public class ScreenHelperTests
{
	/// <summary>
	/// Makes a new object at (x, y, 0), with y 100 by default, and adds T to it.
	/// </summary>
	static T Add<T>(string name, float x = 0, float y = 100) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go.AddComponent<T>();
	}

	[Fact]
	public void LayoutHelpersPlaceScaleAndSortObjects()
	{
		Play play = Play.Title();
		Alignament align = Add<Alignament>("Corner");
		align.positon = AlignPosition.TopRight;
		ScaleObject scale = Add<ScaleObject>("Wide");
		scale.scaleType = ScaleType.Both;
		scale.transform.localScale = new Vector3(2, 3, 4);
		SortLayer sort = Add<SortLayer>("Sorted");
		sort.gameObject.AddComponent<SpriteRenderer>();
		sort.sortingLayerName = "UI";
		sort.orderInLayer = 3;
		GameObject kept = new GameObject("Kept");
		kept.AddComponent<DontDestroyOnLoad>();
		play.Wait(0.1f);
		// TopRight puts the object's x at the right screen edge as seen through the GUI camera, to
		// 3 decimals.
		Assert.Equal(GeneralFunctions.ScreenToWorld(new Vector2(Screen.width, 0), CameraManager.guiCamera).x, align.transform.position.x, 3);
		// ScaleType.Both sets x and y of (2, 3, 4) to 1 and keeps z.
		Assert.Equal(new Vector3(1, 1, 4), scale.transform.localScale);
		Assert.Equal("UI", sort.renderer.sortingLayerName);
		Assert.Equal(3, sort.renderer.sortingOrder);
		// Loading a level keeps the DontDestroyOnLoad object and drops the others, and the scene
		// camera becomes that level's Main Camera.
		play.ToLevel(0);
		Assert.True(Play.Shown("Kept"));
		Assert.False(Play.Shown("Corner"));
		Assert.Equal(GameObject.Find("Main Camera").GetComponent<Camera>(), CameraManager.GetSceneCamera());
	}

	[Fact]
	public void MotionHelpersRotateFollowAndFreeze()
	{
		Play play = Play.Title();
		MC_AutoRotate spin = Add<MC_AutoRotate>("Spin");
		spin.rotation = new Vector3(0, 90, 0);
		SwarmCenter swarm = Add<SwarmCenter>("Swarm");
		swarm.speed = 30;
		FollowObject follow = Add<FollowObject>("Follower");
		follow.objToFollow = spin.transform;
		follow.objToLookAt = Add<Transform>("Target", 0, 100).transform;
		follow.objToLookAt.position = new Vector3(5, 100, 0);
		RotationFreeze freeze = Add<RotationFreeze>("Frozen");
		freeze.FreezeY = false;
		freeze.transform.eulerAngles = new Vector3(20, 30, 40);
		play.Wait(0.05f);
		float heading = swarm.transform.eulerAngles.y, turned = spin.transform.eulerAngles.y;
		play.Wait(1);
		// Over 1 s, the 90°/s rotation adds 90 to the spinner's yaw and the swarm at speed 30 adds
		// 30, modulo 360. The short first wait lets both start before the readings.
		Assert.Equal(turned + 90, spin.transform.eulerAngles.y, 0.5);
		Assert.Equal((heading + 30) % 360, swarm.transform.eulerAngles.y, 0.5);
		Assert.Equal(spin.transform.position, follow.transform.position);
		// The follower sits on the spinner at (0, 100, 0) and looks at (5, 100, 0), straight along
		// +x, which is a yaw of 90.
		Assert.Equal(90, follow.transform.eulerAngles.y, 1);
		// With only FreezeY false, (20, 30, 40) keeps just its y, giving Euler(0, 30, 0).
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 30, 0), freeze.transform.rotation) < 0.1f);
	}

	[Fact]
	public void HoverFpsAndCursorHelpersFollowThePointer()
	{
		Play play = Play.Title();
		ChangeSpriteButtonStates states = GameObject.Find("Star").AddComponent<ChangeSpriteButtonStates>();
		states.gameObject.AddComponent<SpriteRenderer>();
		states.sprite = states.scale = true;
		states.normalTexture = new Sprite { name = "normal" };
		states.hoverTexture = new Sprite { name = "hover" };
		states.objToScale = states.transform;
		states.scaleValue = 1.2f;
		Add<HUDFPS>("Fps");
		CursorManager cursor = Add<CursorManager>("Cursor");
		cursor.hoverCursor = new Texture2D { name = "hand" };
		play.Wait(0.6f);
		Assert.Equal("60.00 FPS", HUDFPS.displayFPS);
		Assert.Equal("normal", states.GetComponent<SpriteRenderer>().sprite.name);
		// After a hold and release on Star, the hover sprite shows and objToScale is scaled to
		// 1.2.
		Program.Command(new[] { "hold", "Star" });
		Program.Command(new[] { "release", "Star" });
		play.Wait(0.1f);
		Assert.Equal("hover", states.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1.2f, states.transform.localScale.x, 3);
		cursor.SetHoverCursor();
		// The cursor manager has already set the default cursor once; SetHoverCursor adds the
		// hand.
		Assert.Equal(new[] { "Cursor.SetCursor default", "Cursor.SetCursor hand" }, Host.requests.Where(r => r.StartsWith("Cursor")));
	}

	[Fact]
	public void ImageEffectsSetTheirMaterialForTheRenderer()
	{
		Play.Title();
		TwirlEffect twirl = Add<TwirlEffect>("Twirl");
		VortexEffect vortex = twirl.gameObject.AddComponent<VortexEffect>();
		// OnRenderImage is non-public, so each effect runs through reflection with two blank
		// render textures. The base class's material property is read the same way.
		foreach (Component effect in new Component[] { twirl, vortex })
			effect.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(effect, new object[] { new RenderTexture(), new RenderTexture() });
		PropertyInfo material = typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal(0.3f, ((Vector4)((Material)material.GetValue(twirl)).values["_CenterRadius"]).z);
		Material vortexMaterial = (Material)material.GetValue(vortex);
		// The twirl's radius is 0.3 and the vortex's is 0.4, both in the z of _CenterRadius; the
		// vortex angle is 50° stored in radians.
		Assert.Equal(0.4f, ((Vector4)vortexMaterial.values["_CenterRadius"]).z);
		Assert.Equal(50 * Mathf.Deg2Rad, (float)vortexMaterial.values["_Angle"], 3);
	}
}
