/*
 * Serializable default save data for a new game: progress, coins, volumes, world states, car list
 * and the per-level table. GameStatus reads and updates it and passes it to the save managers.
 */
using UnityEngine;
using System;

[Serializable]
public class SavedProperties {

	/// <summary>
	/// Global level index 0..29; GameStatus maps index n to levels[n/10][n%10].
	/// </summary>
	public int currentLevel = 0;
	public int currentCar = 0;
	public int totalCoins = 0;

	public float musicVolume = 1;
	public float fxVolume = 1;

	/// <summary>
	/// One entry per world, stored as int; GameStatus compares them with WorldStatus values.
	/// </summary>
	public int[] worldStatus = new int[]{1,3,3};


	public bool showTitleStory = true;		//initial story on title = yes initial are free, and car stories not
	public bool showCarStory = true;		// after you insert your coin/cars are on sale - stroy pops up before the car is bought

	public bool fbLikeAvailable = true;


	public CarPropertiesMenu[] carProperties = new CarPropertiesMenu[]{new CarPropertiesMenu("Scooter", 0),new CarPropertiesMenu("Pizzaggio", 2000),new CarPropertiesMenu("Hot Transy", 12000)};

	/// <summary>
	/// Three worlds of ten levels each, and only the first level starts Unlocked. The number passed
	/// is percentToComplete; pizzaMoney keeps Level's default of 60. For example, level 17 is
	/// levels[1][7], with 65.
	/// </summary>
	public Level[][] levels = new Level[][]{
		new Level[]{new Level(60, LevelStatus.Unlocked),
					new Level(60, LevelStatus.Locked),
					new Level(60, LevelStatus.Locked),
					new Level(60, LevelStatus.Locked),
					new Level(60, LevelStatus.Locked),
					new Level(30, LevelStatus.Locked),
					new Level(30, LevelStatus.Locked),
					new Level(40, LevelStatus.Locked),
					new Level(30, LevelStatus.Locked),
					new Level(30, LevelStatus.Locked)},
		
		new Level[]{new Level(65, LevelStatus.Locked),
					new Level(45, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(55, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(45, LevelStatus.Locked),
					new Level(75, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(55, LevelStatus.Locked)},
		
		new Level[]{new Level(55, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(55, LevelStatus.Locked),
					new Level(65, LevelStatus.Locked),
					new Level(55, LevelStatus.Locked),
					new Level(35, LevelStatus.Locked),
					new Level(45, LevelStatus.Locked),
					new Level(45, LevelStatus.Locked)}};

}
