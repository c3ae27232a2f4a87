/*
 * Exercises the game's rules with xUnit: star and unlock arithmetic on GameStatus, level scoring
 * and delivery rewards, level-select and shop screens, the offline full-screen ad, text lookup and
 * wrapping, local saves and start-up options. Tests either build objects directly after Host.Reset
 * or drive a running game through Play, Program.Command and button names. Host,
 * GA.API.Design.events, Singleton instances, PlayerPrefs and DebugMessages are static, so each
 * test sets what it relies on first. Private LevelManager members are reached through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class GameStatusTests
{
	/// <summary>
	/// Builds a GameStatus whose selected level equals the furthest level reached. The calls under
	/// test therefore act on the furthest level unless a test changes selectedLevel.
	/// </summary>
	static GameStatus Status(int currentLevel)
	{
		Host.Reset();
		GameStatus status = new GameStatus { savedProperties = new SavedProperties() };
		status.savedProperties.currentLevel = currentLevel;
		status.selectedLevel = currentLevel;
		return status;
	}

	[Fact]
	public void StarTotalsCountOnlyCompletedLevels()
	{
		// The expected 6 comes only from the three finished levels. This includes the Good level
		// appended past the end of world 2's array, which shows the total walks every entry. The
		// Unlocked level adds nothing, and an untouched level of world 2 reads -1 in
		// GetLevelStatus.
		GameStatus status = Status(0);
		status.savedProperties.levels[0][0].levelStatus = LevelStatus.Excelent;
		status.savedProperties.levels[1][9].levelStatus = LevelStatus.Ok;
		status.savedProperties.levels[0][1].levelStatus = LevelStatus.Unlocked;
		status.savedProperties.levels[2] = status.savedProperties.levels[2].Append(new Level(50, LevelStatus.Good)).ToArray();
		int[][] levels = status.GetLevelStatus();
		Assert.Equal(6, status.GetTotalStars());
		Assert.Equal(-1, levels[2][0]);
	}

	[Fact]
	public void TheBestResultIsKeptAndTheFirstOneSendsTheEvent()
	{
		GameStatus status = Status(4);
		status.savedProperties.levels[0][4].levelStatus = LevelStatus.Unlocked;
		// Setting Ok after Good must not lower the result, while Excelent afterwards replaces it.
		// Across the three calls exactly one design event is recorded.
		status.SetLevelStatus(LevelStatus.Good);
		status.SetLevelStatus(LevelStatus.Ok);
		Assert.Equal(LevelStatus.Good, status.savedProperties.levels[0][4].levelStatus);
		status.SetLevelStatus(LevelStatus.Excelent);
		Assert.Equal(LevelStatus.Excelent, status.savedProperties.levels[0][4].levelStatus);
		Assert.Single(GA.API.Design.events);
	}

	[Fact]
	public void TheNextLevelUnlocksOnlyFromTheFurthestLevel()
	{
		// Finishing the furthest level 3 opens no world, so the call returns false. It still
		// advances currentLevel to 4 and unlocks levels[0][4], which shows the flat level index is
		// world * 10 + position.
		GameStatus status = Status(3);
		Assert.False(status.UnlockeNextWorld());
		Assert.Equal(4, status.savedProperties.currentLevel);
		Assert.Equal(LevelStatus.Unlocked, status.savedProperties.levels[0][4].levelStatus);
		// Replaying an earlier level (selected 1, furthest 4) must leave both currentLevel and the
		// next level untouched.
		status.selectedLevel = 1;
		status.UnlockeNextWorld();
		Assert.Equal(4, status.savedProperties.currentLevel);
		Assert.Equal(LevelStatus.Locked, status.savedProperties.levels[0][5].levelStatus);
	}

	[Fact]
	public void EnoughStarsOpenTheNextWorld()
	{
		// From level 5, 25 stars leave worldStatus[1] at 3 and the call returns false. At 26 stars
		// the call returns true, sets worldStatus[1] to 1, jumps currentLevel to 10 and unlocks
		// both world 1's first level and world 0's last.
		GameStatus status = Status(5);
		status.totalStars = 25;
		Assert.False(status.UnlockeNextWorld());
		Assert.Equal(3, status.savedProperties.worldStatus[1]);
		status.totalStars = 26;
		Assert.True(status.UnlockeNextWorld());
		Assert.Equal(1, status.savedProperties.worldStatus[1]);
		Assert.Equal(10, status.savedProperties.currentLevel);
		Assert.Equal(LevelStatus.Unlocked, status.savedProperties.levels[1][0].levelStatus);
		Assert.Equal(LevelStatus.Unlocked, status.savedProperties.levels[0][9].levelStatus);
		// Once world 1 is open and played, a further call must neither reset currentLevel from 15
		// nor overwrite the Excelent result with Unlocked.
		status.savedProperties.levels[1][0].levelStatus = LevelStatus.Excelent;
		status.savedProperties.currentLevel = 15;
		Assert.False(status.UnlockeNextWorld());
		Assert.Equal(15, status.savedProperties.currentLevel);
		Assert.Equal(LevelStatus.Excelent, status.savedProperties.levels[1][0].levelStatus);
	}

	[Fact]
	public void TheNextCarNeedsStrictlyMoreCoinsThanItsPrice()
	{
		// With car 0, 2000 coins is not enough but 2001 is. With currentCar 2, no amount is
		// enough.
		GameStatus status = Status(0);
		status.savedProperties.totalCoins = 2000;
		Assert.False(status.CanAfordNextCar());
		status.savedProperties.totalCoins = 2001;
		Assert.True(status.CanAfordNextCar());
		status.savedProperties.currentCar = 2;
		status.savedProperties.totalCoins = 100000;
		Assert.False(status.CanAfordNextCar());
	}

	[Fact]
	public void OnlyLevelThirtyIsTheLastLevel()
	{
		// Level indices are zero-based, so index 29 is the thirtieth and last level.
		Assert.False(Status(28).IsLastLevel());
		Assert.True(Status(29).IsLastLevel());
	}
}

public class LevelRuleTests
{
	/// <summary>
	/// Looks up a non-public instance method on the runtime type and invokes it. A misspelled name
	/// makes GetMethod return null, and the Invoke then throws.
	/// </summary>
	static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
	}
	/// <summary>
	/// Writes a non-public instance field on the runtime type. Value types such as the int fields
	/// below are boxed through the object parameter.
	/// </summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	[Fact]
	public void WithTenOrMorePointsOnlyThePointOfThatNumberIsActive()
	{
		Host.Reset();
		Transform points = new GameObject("DeliveryPoints").transform;
		// Eleven children named DeliveryPoint1 to DeliveryPoint11. After initialisation the
		// current point is DeliveryPoint1, and exactly one child may stay active.
		for (int i = 1; i <= 11; i++) new GameObject("DeliveryPoint" + i).transform.SetParent(points, false);
		ParkingManager parking = new GameObject("Parking").AddComponent<ParkingManager>();
		parking.InitializeParkingManager();
		Assert.Equal("DeliveryPoint1", parking.currentDeliveryPosition.name);
		Assert.Single(Enumerable.Range(0, 11), i => points.GetChild(i).gameObject.activeSelf);
	}

	[Fact]
	public void StarsFollowTheShareOfTheTipKept()
	{
		Play.Title(Play.Seed(0)).ToLevel(0);
		LevelManager level = Singleton<LevelManager>.Instance;
		// With a total tip of 100, the pairs set the boundaries: 76 gives 3 stars, 75 still gives
		// 2, 38 still gives 2 and 37 drops to 1.
		Set(level, "perfectTime", 75);
		Set(level, "totalTip", 100);
		foreach (int[] tipAndStars in new[] { new[] { 76, 3 }, new[] { 75, 2 }, new[] { 38, 2 }, new[] { 37, 1 } })
		{
			Set(level, "earnedTip", tipAndStars[0]);
			Assert.Equal(tipAndStars[1], (int)Call(level, "ComputeStars"));
		}
	}

	[Fact]
	public void AHitCostsFiveOfTheTipWhichNeverDropsBelowZero()
	{
		Play play = Play.Title(Play.Seed(0));
		play.ToLevel(0);
		// Moves the obstacle into the car's path at z = 6. The tip is read after 0.8 s of driving,
		// before the collision; 0.5 s later the Hit animation must be playing and the tip must be
		// 5 lower.
		GameObject.Find("Obstacle").transform.position = new Vector3(0, 0.5f, 6);
		Program.Command(new[] { "hold", "UpArrow" });
		play.Wait(0.8f);
		int tip = int.Parse(Play.Text("TipText").TrimEnd('$'));
		play.Wait(0.5f);
		Assert.True(Play.Playing("Hit"));
		Assert.Equal(tip - 5 + "$", Play.Text("TipText"));
		LevelManager level = Singleton<LevelManager>.Instance;
		// A tip of 3 hit for 5 would give -2, so the text must read 0$ instead.
		Set(level, "currentTip", 3);
		Call(level, "TipChanged", 5);
		Assert.Equal("0$", Play.Text("TipText"));
	}

	[Fact]
	public void TheCashOfADeliveryIsMultipliedByTheCarBonus()
	{
		SavedProperties seed = Play.Seed(0);
		seed.currentCar = 2;
		Play play = Play.Title(seed);
		play.ToLevel(0);
		LevelManager level = Singleton<LevelManager>.Instance;
		// With car 2 and a current tip of 10, the cash of a parked delivery must be (60 + 10) * 3
		// = 210, both in GetLevelCash and on screen.
		Set(level, "currentTip", 10);
		Call(level, "UpdateParking");
		Assert.Equal((60 + 10) * 3, level.GetLevelCash());
		Assert.Equal("210", Play.Text("CashText"));
	}

	/// <summary>
	/// Completes the given level through Play, then presses the completed popup's Next Level button
	/// and waits 3 before returning.
	/// </summary>
	static Play CompleteLevelThenNext(SavedProperties seed, int level)
	{
		Play play = Play.CompleteLevel(seed, level);
		play.Go("NextLevelButton_LevelCompletedPopup", 3);
		return play;
	}

	[Fact]
	public void NextLevelShowsTheCarStoryOnceACarIsAffordable()
	{
		// Starting with 1900 coins, the coins earned on level 0 are expected to make the next car
		// affordable. Next Level then shows the car story and clears showCarStory, so it is shown
		// once.
		CompleteLevelThenNext(Play.Seed(1900), 0);
		Assert.StartsWith("Super!", Play.Text("StoryText"));
		Assert.False(Play.Status.savedProperties.showCarStory);
		Assert.Equal(Story.CarStory, Play.Status.story);
	}

	[Fact]
	public void NextLevelShowsTheWorldStoryWhenAWorldOpens()
	{
		// Level 9 is world 0's last level, and the other nine are Excelent, so finishing it opens
		// world 1. Next Level shows the world story, and closing it lands on level select with
		// world 1's first button numbered 11.
		SavedProperties seed = Play.Seed(0);
		seed.currentLevel = 9;
		seed.showCarStory = false;
		for (int i = 0; i < 9; i++) seed.levels[0][i].levelStatus = LevelStatus.Excelent;
		seed.levels[0][9].levelStatus = LevelStatus.Unlocked;
		Play play = CompleteLevelThenNext(seed, -1);
		Assert.StartsWith("I'm ready to move in the suburbs", Play.Text("StoryText"));
		play.Go("CloseBG");
		Assert.True(Play.Shown("LevelSelect"));
		Assert.Equal("11", GameObject.Find("Level_11").transform.FindChild("LevelNumber").GetComponent<TextMesh>().text);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2500)]
	public void NextLevelAfterAWorldsLastLevelGoesToLevelSelect(int coins)
	{
		// Finishing level 19, world 1's last, while world 2's status is 3 (as a closed world reads
		// above) goes to level select without advancing currentLevel. With 2500 coins the car
		// story is not shown either, because showCarStory is false.
		SavedProperties seed = Play.Seed(coins);
		seed.showCarStory = false;
		seed.currentLevel = 19;
		seed.worldStatus = new[] { 1, 1, 3 };
		seed.levels[1][9].levelStatus = LevelStatus.Unlocked;
		CompleteLevelThenNext(seed, -1);
		Assert.True(Play.Shown("LevelSelect"));
		Assert.Equal(19, Play.Stored.currentLevel);
	}
}

public class ScreenRuleTests
{
	[Fact]
	public void WorldArrowsStopAtTheLastWorldAndADoneSelectedLevelStillShowsDone()
	{
		// All three worlds are open and level 5 (index 4) is Excelent. The clicks go title,
		// upgrades, then level select with world 0's tab marked selected.
		SavedProperties seed = Play.Seed(0);
		seed.currentLevel = 10;
		seed.worldStatus = new[] { 1, 1, 1 };
		seed.levels[0][4].levelStatus = LevelStatus.Excelent;
		seed.levels[1][0].levelStatus = LevelStatus.Unlocked;
		Play play = Play.Title(seed);
		play.Go("PlayButton_TitleScreen");
		play.Go("NextButton_Upgrades");
		play.Go("Level0Button_LevelSelect");
		Assert.Equal("selected", GameObject.Find("Level0Button_LevelSelect").GetComponent<SpriteRenderer>().sprite.name);
		play.Go("Level_5", 0.2f);
		// One right arrow shows Level_15. Two more stop at world 2 (Level_25) without opening the
		// money popup. Two left arrows return to world 0, where Level_5 must show selected, done
		// and three stars together.
		play.Go("ArrowRightButton_LevelSelect");
		Assert.True(Play.Shown("Level_15"));
		play.Go("ArrowRightButton_LevelSelect");
		play.Go("ArrowRightButton_LevelSelect");
		Assert.False(Play.Shown("NotEnoughMoneyPopup"));
		Assert.True(Play.Shown("Level_25"));
		play.Go("ArrowLeftButton_LevelSelect");
		play.Go("ArrowLeftButton_LevelSelect");
		Transform level = GameObject.Find("Level_5").transform;
		Assert.True(level.FindChild("selected").gameObject.activeSelf);
		Assert.True(level.FindChild("done").gameObject.activeSelf);
		Assert.True(level.FindChild("done").FindChild("x3").gameObject.activeSelf);
		Assert.False(level.FindChild("Locked").gameObject.activeSelf);
		Assert.False(level.FindChild("unlocked").gameObject.activeSelf);
	}

	[Fact]
	public void ACarCostingExactlyTheCoinsCanBeBought()
	{
		// The purchase confirmation appears when coins exactly equal the 2000 price. Declining
		// leaves the button offering the car and the stored car at 0.
		Play play = Play.BuySecondCar(2000);
		Assert.True(Play.Shown("BuyConfirmationPopup"));
		play.Go("NoButton_ExitConfirmationPopup", 0.5f);
		Assert.Equal("Buy\n2000", Play.Text("Car0ButtonText"));
		Assert.Equal(0, Play.Stored.currentCar);
	}

	[Fact]
	public void AHeldButtonIsReleasedWhenThePointerLeavesIt()
	{
		Play play = Play.Title(Play.Seed(0));
		play.ToLevel(0);
		// Holding the on-screen up button sets input.up. Moving the pointer to the screen centre,
		// off the button, must clear it without a release command.
		UserInput input = GameObject.Find("Car0").GetComponent<PlayerInputController>().GetInput();
		Program.Command(new[] { "hold", "UpButton_InGameInterface" });
		play.Wait(0.1f);
		Assert.True(input.up);
		Host.mousePosition = new Vector3(640, 360);
		play.Wait(0.1f);
		Assert.False(input.up);
	}
}

public class OfflineTests
{
	[Fact]
	public void TheFullScreenAdShowsTheOfflinePictureWhoseTapOpensTheLinkUntilTheAdIsFull()
	{
		// With no network, after 5 s the offline picture fills the 1280x720 screen and the
		// progress bar is at half width, 640. A tap on the picture opens OfflineLink while no
		// Close texture exists yet.
		Play play = new Play("showLogo=false", "showVideo=false");
		Application.internetReachability = NetworkReachability.NotReachable;
		play.Wait(5);
		Assert.Contains("NoInternet (x:0, y:0, width:1280, height:720)", Host.textures);
		Assert.Contains("ProgressForeground (x:0, y:664, width:640, height:36)", Host.textures);
		play.Click(640, 360);
		Assert.Contains("OpenURL " + AdsSettings.OfflineLink, Host.requests);
		Assert.DoesNotContain(Host.textures, t => t.StartsWith("Close"));
		// After 5.1 s more the bar reaches full width. The tap near the bottom-right corner closes
		// the ad, all textures are gone, and the link was opened only by the first tap.
		play.Wait(5.1f);
		Assert.Contains("ProgressForeground (x:0, y:664, width:1280, height:36)", Host.textures);
		play.Click(1216, 680);
		play.Wait(0.1f);
		Assert.Empty(Host.textures);
		Assert.Single(Host.requests, "OpenURL " + AdsSettings.OfflineLink);
	}

	[Fact]
	public void TheShopsSharePaysNothingAndReportsTheError()
	{
		// The car costs more than 100 coins, so the shop flow leads to sharing. Offline, the share
		// must add no coins and log Started then Error after Shop:Started.
		Play play = Play.BuySecondCar(100);
		Application.internetReachability = NetworkReachability.NotReachable;
		play.Go("YesButton_ExitConfirmationPopup");
		play.Go("TweetButton", 0.2f);
		Assert.Equal(100, Play.Status.savedProperties.totalCoins);
		Assert.Equal(new[] { "Shop:Started", "FbShare:Started", "FbShare:Error" }, GA.API.Design.events);
	}
}

public class TextManagerTests
{
	static TextManager Texts(string xml)
	{
		Host.Reset();
		// Writes the sheet as Texts.xml in a temp folder and points resourcesFolder there so
		// ReadXML("Texts") loads it. It then restores the build's Resources folder for later
		// tests.
		string folder = Path.Combine(Path.GetTempPath(), "game-texts");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "Texts.xml"), xml);
		Host.resourcesFolder = folder;
		TextManager texts = new TextManager();
		texts.SetCurrentLanguage(SuportedLanguages.EN);
		texts.ReadXML("Texts");
		Host.resourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		return texts;
	}

	/// <summary>
	/// One item with English and German only, so French is the missing translation.
	/// </summary>
	const string Sheet = "<LanguageXMLManager><SavedItems><LanguageItem><StringID>story_id</StringID>"
		+ "<EN>one two three four</EN><DE>eins zwei</DE></LanguageItem></SavedItems></LanguageXMLManager>";

	[Fact]
	public void UnknownIdsAndMissingTranslationsAreReportedApart()
	{
		TextManager texts = Texts(Sheet);
		Assert.Equal("one two three four", texts.GetText("story_id"));
		// An unknown id and a known id lacking the current language both throw
		// NullReferenceException. They are told apart only by the message.
		Assert.Contains("was not found in xml", Assert.Throws<NullReferenceException>(() => texts.GetText("other_id")).Message);
		texts.SetCurrentLanguage(SuportedLanguages.DE);
		Assert.Equal("eins zwei", texts.GetText("story_id"));
		texts.SetCurrentLanguage(SuportedLanguages.FR);
		Assert.Contains("does not have a valid translation in FR", Assert.Throws<NullReferenceException>(() => texts.GetText("story_id")).Message);
		texts.SetCurrentLanguage(SuportedLanguages.EN);
	}

	[Fact]
	public void NothingReadIsReported()
	{
		Host.Reset();
		TextManager texts = new TextManager();
		// Reading an absent resource does not throw here. The failure surfaces on the first
		// GetText.
		texts.ReadXML("NoSuchText");
		Assert.Contains("Languages cannot be null", Assert.Throws<NullReferenceException>(() => texts.GetText("play_id")).Message);
	}

	static TextMesh Mesh(float colliderWidth)
	{
		GameObject go = new GameObject("Text");
		go.AddComponent<MeshRenderer>();
		// A width of 0 adds no collider, so the text is measured only by its renderer.
		if (colliderWidth > 0) go.AddComponent<BoxCollider>().size = new Vector3(colliderWidth, 10, 1);
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.characterSize = 1;
		return mesh;
	}

	[Fact]
	public void TextsWrapToAWidthAndShrinkIntoAColliderOrAFormattedMesh()
	{
		TextManager texts = Texts(Sheet);
		TextMesh mesh = Mesh(0);
		// Wrapping to width 10 breaks after two words. The expected text keeps a trailing space
		// after every word, including the last.
		texts.GetTextToMatchWidth("story_id", mesh, 10);
		Assert.Equal("one two \nthree four ", mesh.text);
		mesh = Mesh(9);
		texts.GetTextToMatchCollider("story_id", mesh);
		Assert.True(mesh.renderer.bounds.size.x <= 9);
		Assert.Contains("\n", mesh.text);
		mesh = Mesh(5);
		Font font = new Font();
		// The formatted mesh must keep the text on one line, take the first font of the array and
		// still fit the 5-wide collider.
		texts.GetTextWithFormatedMesh("story_id", mesh, new[] { font, new Font() }, 1, 0);
		Assert.Equal("one two three four", mesh.text);
		Assert.Same(font, mesh.font);
		Assert.True(mesh.renderer.bounds.size.x <= 5);
	}
}

public class SaveTests
{
	[Fact]
	public void ALocalSaveRoundTripsAndBadDataGivesANewGame()
	{
		Host.Reset();
		// Points PlayerPrefs at a temp file and empties it, so the first Load sees no save and
		// must return a new game with SUCCESS. result starts as ERROR, so that assert proves the
		// callback ran.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-save-test.txt");
		PlayerPrefs.DeleteAll();
		SaveManager saves = new SaveManager();
		LoadMessages result = LoadMessages.ERROR;
		saves.onLoadingDone += r => result = r;
		Assert.Equal(0, saves.Load().totalCoins);
		Assert.Equal(LoadMessages.SUCCESS, result);
		SavedProperties saved = new SavedProperties { totalCoins = 42 };
		saved.levels[2][3].levelStatus = LevelStatus.Good;
		saves.Save(saved);
		SavedProperties loaded = saves.Load();
		Assert.Equal(42, loaded.totalCoins);
		Assert.Equal(LevelStatus.Good, loaded.levels[2][3].levelStatus);
		// The car name is never set on the saved object, yet the loaded one has it.
		Assert.Equal("Hot Transy", loaded.carProperties[2].carName);
		// An unreadable save string must fall back to a new game and report ERROR.
		PlayerPrefs.SetString(SaveManager.saveKey, "not a save");
		Assert.Equal(0, saves.Load().totalCoins);
		Assert.Equal(LoadMessages.ERROR, result);
	}
}

public class StartUpTests
{
	[Fact]
	public void CloudSaveStartsFromTheCloudOrElseTheLocalSave()
	{
		// The music change is made after the 300-coin start. The local prefs file is then deleted,
		// so the second start can only get 300 coins and volume 0 from the cloud save.
		Play play = Play.Title(Play.Seed(300), "cloudSave=true");
		Assert.Equal(300, Play.Status.savedProperties.totalCoins);
		play.Go("SettingsButton_TitleScreen", 0.5f);
		play.Go("MusicButton_SettingsPopup", 0.2f);
		play.Go("CloseButton_SettingsPopup", 0.5f);
		File.Delete(PlayerPrefs.path);
		new Play(false, null, "showLogo=false", "ads=false", "showVideo=false", "cloudSave=true").Wait(2.5f);
		Assert.True(Play.Shown("TitleScreen"));
		Assert.Equal(300, Play.Status.savedProperties.totalCoins);
		Assert.Equal(0, Play.Status.savedProperties.musicVolume);
	}

	[Fact]
	public void ClearSaveStartsEmptyAndOnScreenDebugShowsTheLines()
	{
		// clearSave must drop the seeded 300 coins. printToScreen is static and is turned off
		// again so later tests do not draw debug labels.
		Play.Title(Play.Seed(300), "clearSave=true", "onScreenDebug=true");
		Assert.Equal(0, Play.Status.savedProperties.totalCoins);
		Assert.Contains("Instantiate game plugins", Host.labels);
		DebugMessages.printToScreen = false;
	}
}
