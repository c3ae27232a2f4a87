using UnityEngine;

/// <summary>
/// Runtime view of saved progress; levels are numbered world*10 + index, so level 23 is world 2,
/// slot 3.
/// </summary>
public class GameStatus {
	public SavedProperties savedProperties;
	private ISave<SavedProperties> saveManager;

	public Story story;				//stories ref
	public string interfacetoLoad;		//carry around to levelSelect/shop

	public int totalStars;
	/// <summary>
	/// Total stars needed to open world n is worldStars[n]; index 0 is the first world, open from
	/// the start.
	/// </summary>
	public int[] worldStars = new int[]{0,26,55,100};

	public int selectedLevel;

	public void LoadGameStatus(SavedProperties _savedProperties){
		savedProperties = _savedProperties;
		saveManager = Singleton<GameManager>.Instance.GetSaveManager ();
	}
	
	public void SaveGameStatus(){
		saveManager.Save (savedProperties);
		ICloudSave<SavedProperties> cloudSaveManager = Singleton<GameManager>.Instance.GetCloudSaveManager ();
		if (cloudSaveManager != null)
			cloudSaveManager.CloudSave (savedProperties);
	}




	public int[][] GetLevelStatus(){
		// Recomputes totalStars from scratch; GetTotalStars is only current after this has run.
		totalStars = 0;
		int[][] levelStatus = new int[savedProperties.worldStatus.Length][];
		for (int n = 0; n < savedProperties.worldStatus.Length; n++) {
			levelStatus[n] = new int[savedProperties.levels[n].Length];
			for (int k = 0; k < savedProperties.levels[n].Length; k++) {
				levelStatus[n][k] = (int)savedProperties.levels[n][k].levelStatus;
				// Status values at or below 0 mean locked or unlocked with no stars, and add
				// nothing to the total.
				if(levelStatus[n][k] > 0){
				totalStars += levelStatus[n][k];
				}
			}
		}
		return levelStatus;
	}




	public int GetWorldStars(int currentWorld){			//coming from selectLevel - for bar indicators and to unlocks lvl
		return worldStars [currentWorld];
	}

	public int GetTotalStars(){							//coming from selectLevel - for bar indicators and to unlock lvl
		return totalStars;
	}




	public void SetLevelStatus(LevelStatus status){
		UnityEngine.Debug.Log ("SAVE LEVEL " + selectedLevel + " " +  savedProperties.levels [selectedLevel / 10] [selectedLevel - selectedLevel / 10 * 10].levelStatus + " " +Application.loadedLevelName);
		//analytics
		if(savedProperties.levels [selectedLevel / 10] [selectedLevel - selectedLevel / 10 * 10].levelStatus == LevelStatus.Unlocked){
			GA.API.Design.NewEvent("Level:"+Application.loadedLevelName);
		}
		// Keeps the best result; a worse replay never lowers the saved status.
		if (savedProperties.levels [selectedLevel / 10] [selectedLevel - selectedLevel / 10 * 10].levelStatus < status) {
			savedProperties.levels [selectedLevel / 10] [selectedLevel - selectedLevel / 10 * 10].levelStatus = status;
		}
	}


	public bool IsLastLevel(){		//interface to determine which popup is to be loaded
		if (savedProperties.currentLevel == 29) {					//tested to be there - check fo rthe next - has no safety net because it was to be this way - remove last level from World3 if any prob or check if whole world is complete
			return true;
		}else{
			return false;
		}
	}



	public bool CanAfordNextCar(){
		if(savedProperties.carProperties.Length>savedProperties.currentCar+1){
			// Price must be strictly below the coins; equal coins do not count.
			if( savedProperties.carProperties[savedProperties.currentCar+1].price < savedProperties.totalCoins){
				return true;
			}
		}
		return false;
	}

	public int GetPizzaMoney(){
		return savedProperties.levels [selectedLevel / 10] [selectedLevel - selectedLevel / 10 * 10].pizzaMoney;
	}
	public int GetPerfectTime(){
		return savedProperties.levels [selectedLevel / 10] [selectedLevel - selectedLevel / 10 * 10].percentToComplete;
	}



	public bool UnlockeNextWorld (){
		int currentWorld = selectedLevel / 10;
		UnityEngine.Debug.Log ("UnlockeNextWorld " + selectedLevel +" "+ currentWorld);
		// Advances currentLevel only when playing the furthest level and the next one is still in
		// the same world.
		if (selectedLevel >= savedProperties.currentLevel&&(savedProperties.currentLevel + 1) < selectedLevel / 10 * 10 + savedProperties.levels[currentWorld].Length) {						// doesnt unlock next levels if going back
			savedProperties.currentLevel = selectedLevel + 1;
			UnityEngine.Debug.Log ("current level" + savedProperties.currentLevel);
			savedProperties.levels [selectedLevel / 10] [savedProperties.currentLevel - selectedLevel / 10 * 10].levelStatus = LevelStatus.Unlocked;			//if new level > increment //***here unlock next level if not last in the world
		}

		// When the star total reaches the next world's threshold and that world is still locked, it
		// opens and currentLevel jumps to its first level.
		if (totalStars >= worldStars [selectedLevel / 10 + 1] && savedProperties.worldStatus [selectedLevel / 10 + 1] != (int)WorldStatus.Available) {
			for(int i =0;i < savedProperties.levels[selectedLevel/10].Length;i++){
				// Any level in the current world still below 0 is raised to Unlocked.
				if(savedProperties.levels[selectedLevel/10][i].levelStatus < LevelStatus.Unlocked ){								//if its not just locked but also has less stars than levels (unlock for duplicated, unparsed bugs as well
					savedProperties.levels[selectedLevel/10][i].levelStatus = LevelStatus.Unlocked;
				}
			}

			currentWorld ++;
			savedProperties.worldStatus[currentWorld] = (int)WorldStatus.Available;
			savedProperties.currentLevel = currentWorld*10;
			savedProperties.levels [currentWorld] [savedProperties.currentLevel-currentWorld*10].levelStatus = LevelStatus.Unlocked; // first level in next world = savedCurrentLvl - current*10
			UnityEngine.Debug.Log (" " + currentWorld +" "+ savedProperties.currentLevel);
			return true;
		}
		


		if(selectedLevel == 9+currentWorld*10){
			return true;
		}
		return false;
	}
}
