using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game on the engine stand-in, built and driven as the example does it: its
/// scenes and prefabs, its frames, clicks and keys.
/// </summary>
public class Play
{
	static readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests");

	public Play(params string[] fields) : this(true, null, fields) { }

	/// <summary>With freshSaves off the saves of the last run stay; a seed is stored as the local save before the start.</summary>
	public Play(bool freshSaves, SavedProperties seed, params string[] fields)
	{
		Host.Reset();
		Directory.CreateDirectory(folder);
		PlayerPrefs.path = Path.Combine(folder, "prefs.txt");
		CloudStorage.path = Path.Combine(folder, "cloud.txt");
		if (freshSaves)
		{
			File.Delete(PlayerPrefs.path);
			File.Delete(CloudStorage.path);
		}
		if (seed != null) new SaveManager().Save(seed);
		AssetsLoaderManager.nrLoaded = 0;
		foreach (FieldInfo f in typeof(FbEvents).GetFields(BindingFlags.Static | BindingFlags.NonPublic)) f.SetValue(null, null);
		Scenes.Start();
		foreach (string field in fields) Program.SetField(field);
	}

	/// <summary>Starts with the logo, ad and video off and waits for the title screen.</summary>
	public static Play Title(params string[] fields) { return Title(null, fields); }
	public static Play Title(SavedProperties seed, params string[] fields)
	{
		Play play = new Play(true, seed, new[] { "showLogo=false", "ads=false", "showVideo=false" }.Concat(fields).ToArray());
		play.Wait(2.5f);
		return play;
	}

	public void Wait(float seconds) { Host.Run(seconds); }
	public void Click(string name) { Program.Command(new[] { "click", name }); }
	public void Click(float x, float y) { Program.Command(new[] { "click", x.ToString(), y.ToString() }); }
	public void Press(string key, float seconds)
	{
		Program.Command(new[] { "hold", key });
		Wait(seconds);
		Program.Command(new[] { "release", key });
	}
	/// <summary>Clicks a button, then waits for the screen it opens.</summary>
	public void Go(string button, float seconds = 1.5f)
	{
		Click(button);
		Wait(seconds);
	}

	/// <summary>A save whose title story was seen, with the coins given.</summary>
	public static SavedProperties Seed(int coins)
	{
		return new SavedProperties { totalCoins = coins, showTitleStory = false };
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	public static GameStatus Status { get { return Singleton<GameManager>.Instance.GetGameStatus(); } }
	public static SavedProperties Stored { get { return SaveManager.Deserialize(PlayerPrefs.GetString(SaveManager.saveKey)); } }
	public static List<AudioSource> Sounds
	{
		get { return Host.Roots().SelectMany(r => r.GetComponentsInChildren<AudioSource>()).Where(s => s.isPlaying).ToList(); }
	}
	public static bool Playing(string clip) { return Sounds.Any(s => s.clip.name == clip); }

	/// <summary>From the title screen (title story already seen) to the given level (-1: the one selected).</summary>
	public void ToLevel(int level)
	{
		Go("PlayButton_TitleScreen");
		if (Shown("StoryPopup")) Go("CloseBG");
		Go("NextButton_Upgrades");
		if (level >= 0) Go("Level_" + (level + 1));
		Go("NextButton_LevelSelect", 3);
	}

	/// <summary>From a title with the coins given, to the garage's second car and its buy button.</summary>
	public static Play BuySecondCar(int coins)
	{
		Play play = Title(Seed(coins));
		play.Go("PlayButton_TitleScreen");
		play.Go("ArrowRightButton_Upgrades");
		play.Go("Car0Button_Upgrades", 0.5f);
		return play;
	}

	/// <summary>From a title with the given save, plays the given level (-1: the one selected) to its end.</summary>
	public static Play CompleteLevel(SavedProperties seed, int level)
	{
		Play play = Title(seed);
		play.ToLevel(level);
		play.Deliver();
		play.Deliver();
		play.Deliver();
		return play;
	}

	/// <summary>Drives to the next delivery point and stays until the delivery is made.</summary>
	public void Deliver()
	{
		Press("UpArrow", 1.5f);
		Wait(5.5f);
	}
}
