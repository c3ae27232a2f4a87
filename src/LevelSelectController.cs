/*
 * Level select screen that reads saved progress from GameStatus and shows three world buttons plus
 * ten level buttons for the current world. A coroutine waits for the game status before it caches
 * the buttons and draws the world. Switching worlds fires an animator trigger, and Update watches
 * for the world-change transition so it can redraw the buttons and re-enable input. Each redraw
 * saves the game status, and loading a level scene rewrites the scene name from the selected
 * level.
 */
using UnityEngine;
using System.Collections;

class LevelSelectController : GenericInterfaceController {
	
	/// <summary>
	/// When this is set, each redraw marks every world available and every level unlocked before
	/// drawing.
	/// </summary>
	public bool enebleAll = false;
	/// <summary>
	/// Levels are numbered globally across worlds, so global level L belongs to world L / nrLevels
	/// and sits in slot L % nrLevels.
	/// </summary>
	private int nrWorlds = 3;
	private int nrLevels = 10;

	private GameStatus gameStatus;
	
	private TextMesh currentLevelText;
	
	private int currentLevel;
	private int currentWorld;
	/// <summary>
	/// This is the zero-based global index of the chosen level; clicking the button named
	/// "Level_13" sets it to 12.
	/// </summary>
	private int selectedLevel;
	private int[] worldStatus;
	/// <summary>
	/// Indexed as [world][slot]. Status values 1 to 3 select the x1, x2 or x3 star child of the
	/// level's "done" graphic.
	/// </summary>
	private int[][] levelsStatus;

	private GameObject[] worldButtons;
	private GameObject[] levelButtons;

	/// <summary>
	/// The number of world buttons made clickable by the last SetCurrentWorld, counting the current
	/// world plus the available ones. GoNextWorld clamps against it.
	/// </summary>
	private int availableWorlds;
	
	private Animator animator;
	private bool interfaceDisabled;
	/// <summary>
	/// Set when the world-change animation starts, so that Update polls the animator until that
	/// transition is seen.
	/// </summary>
	private bool checkTransition;
	
	public override void Start () {

		gameObject.AddComponent<LevelSelectView> ();
		base.Start ();
		
		StartCoroutine (InitializeLevelSelectController ());
	}

	IEnumerator InitializeLevelSelectController () {

		// Waits frame by frame until GameManager has a game status to hand out.
		gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
		while(gameStatus == null)
		{
			gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
			yield return null;
		}
		
		levelsStatus = gameStatus.GetLevelStatus ();
		
		currentLevel = gameStatus.savedProperties.currentLevel;
		selectedLevel = currentLevel;
		// worldStatus is the saved array itself, so EnableAll's changes to it are included in the
		// next SaveGameStatus.
		worldStatus = gameStatus.savedProperties.worldStatus;

		// Integer division: a saved currentLevel of 13 opens world 1.
		currentWorld = currentLevel / nrLevels;
		
		
		worldButtons = new GameObject[nrWorlds];
		for (int i = 0; i < nrWorlds; i++)
		{
			// The world buttons are named like "Level2Button_LevelSelect"; WorldSelected later
			// reads the digit at index 5 of such a name.
			worldButtons[i] = GameObject.Find("Level" + i + "Button_LevelSelect");
		}
		
		levelButtons = new GameObject[nrLevels];
		for (int i = 0; i < nrLevels; i++)
		{
			// The level buttons are found by their initial names. SetCurrentLevel later renames
			// each one to "Level_N" with its global number, and LevelSelected parses that name.
			levelButtons[i] = GameObject.Find("Level" + i);
		}
		

		animator = gameObject.GetComponent<Animator>();
		SetCurrentWorld (currentWorld);
	}

	void Update ()
	{
		if (checkTransition)
		{
			if (animator.IsInTransition (0))
			{
				// The redraw runs when layer 0 starts moving from WorldChangeAnimation to
				// WorldChangeAnimation0. Clearing checkTransition makes it run once per world
				// change.
				if (CheckTransition ("Base Layer.WorldChangeAnimation", "Base Layer.WorldChangeAnimation0"))
				{
					checkTransition = false;
					SetCurrentWorld (currentWorld);
				}
			}
		}
	}
	bool CheckTransition (string from, string to)
	{
		if (animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash(from))
		{
			if (animator.GetNextAnimatorStateInfo(0).nameHash == Animator.StringToHash(to))
			{
				return true;
			}
		}
		return false;
	}

	public void WorldSelected (string buttonName)
    {
		int id = 0;
		// "Level2Button_LevelSelect" yields "2"; a non-digit character leaves id at 0 and selects
		// world 0.
		int.TryParse (buttonName.Substring (5, 1), out id);
		
		if (id != -1)
		{
			currentWorld = id;
			StartWorldAnimation ();
		}
	}

    public void LevelSelected(string name)
    {
		int id = 0;
		// "Level_13" splits into "Level" and "13", which gives selectedLevel 12.
		int.TryParse (name.Split(new char[] { '_' } )[1], out id);
		if (selectedLevel != -1)
		{
			selectedLevel = id - 1;
			SetCurrentLevel (selectedLevel);
		}
    }

	public void GoNextWorld (int direction)
	{
		// Kept within 0 to availableWorlds-1. Stepping past the last available world shows the
		// stars popup instead of animating, unless it is the last world; stepping below 0 does
		// nothing.
		currentWorld = currentWorld + direction;
		
		if (currentWorld < 0)
		{
			currentWorld = 0;
		}
		else
			if (currentWorld >= availableWorlds)
		{
			currentWorld = availableWorlds - 1;
            // Example: with availableWorlds 2 and currentWorld 1, direction +1 gives 2, which is
            // clamped back to 1. Since 1 is below the last world index 2, the stars popup opens.
            if (currentWorld < nrWorlds - 1)
            {
                ShownotEnoughStarsPopup();
            }
		}
		else
		{
			StartWorldAnimation();
		}
	}

    public int GetNextWorldStars()
    {
        // Reads from GameStatus the star count of the world after currentWorld.
        return gameStatus.GetWorldStars(currentWorld + 1);
    }

    private void ShownotEnoughStarsPopup()
    {
        DisableInterface();
        // Input is disabled first, then the popup named NotEnoughMoneyPopup is loaded with this
        // controller as its parent.
        loader.Load(PopupNames.NotEnoughMoneyPopup.ToString(), gameObject);
    }
	void StartWorldAnimation ()
	{
		animator.SetTrigger ("ChangeWorld");
		// The flag lets SetCurrentWorld re-enable input once the redraw triggered from Update is
		// done.
		checkTransition = true;
		interfaceDisabled = true;
		DisableInterface ();
	}

	void EnableAll ()
	{
		for (int i = 0; i < worldStatus.Length; i++)
		{
			worldStatus[i] = (int)WorldStatus.Available;
		}
		
		for (int i = 0; i < levelsStatus.Length; i++)
		{
			for (int j = 0; j < levelsStatus[i].Length; j++)
			{
				levelsStatus[i][j] = (int)LevelStatus.Unlocked;
			}
		}
	}

	/// <summary>
	/// For each of the ten slots, this compares the slot's global index with the selected level.
	/// The selected slot shows its "selected" child and its done-with-stars or unlocked graphics.
	/// Other slots are drawn from their status, and locked ones lose their collider. Every slot is
	/// then labelled with its 1-based global number.
	/// </summary>
	void SetCurrentLevel (int _selectedLevel)
	{
		for (int i = 0; i < levelButtons.Length; i++)
		{
			if (nrLevels * currentWorld + i == _selectedLevel)
			{
				Debug.Log ("fac ceva cu levelu selectat " + i + levelButtons[i].name);
				for (int j = 0; j < levelButtons[i].transform.childCount; j++)
				{
					if (levelButtons[i].transform.GetChild (j).name.Contains ("selected"))
					{
						levelButtons[i].transform.GetChild (j).gameObject.SetActive (true);
					}
					else
						if (levelsStatus[currentWorld][i] > 0)
					{
						
						if (levelButtons[i].transform.GetChild (j).name.Contains ("done"))
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (true);
							// The done frame stays active but its renderer is hidden, so only its
							// star children show over the selected graphic.
							levelButtons[i].transform.GetChild (j).renderer.enabled = false;
						}
						else if (levelButtons[i].transform.GetChild (j).name.Contains ("unlocked") || levelButtons[i].transform.GetChild (j).name.Contains ("Locked"))
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (false);
						}
						// Only the child named x1, x2 or x3 that matches the status stays active;
						// the other star children are hidden.
						for (int k = 0; k < levelButtons[i].transform.GetChild (j).childCount; k++)
						{
							if (levelsStatus[currentWorld][i] == 1)
							{
								if (levelButtons[i].transform.GetChild (j).GetChild (k).name == "x1")
								{
									levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(true);
								}
								else
								{
									levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(false);
								}
							}
							if (levelsStatus[currentWorld][i] == 2)
							{
								if (levelButtons[i].transform.GetChild (j).GetChild (k).name == "x2")
								{
									levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(true);
								}
								else
								{
									levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(false);
								}
							}
							if (levelsStatus[currentWorld][i] == 3)
							{
								if (levelButtons[i].transform.GetChild (j).GetChild (k).name == "x3")
								{
									levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(true);
								}
								else
								{
									levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(false);
								}
							}
						}
					}
					else
						if (levelButtons[i].transform.GetChild (j).name.Contains ("unlocked") && levelsStatus[currentWorld][i] == (int)LevelStatus.Unlocked)
					{
						levelButtons[i].transform.GetChild (j).renderer.enabled = false;
					}
					else
					{
						levelButtons[i].transform.GetChild (j).gameObject.SetActive(false);
					}
				}
			}
			else
			{
				// A non-selected locked slot cannot be clicked and shows only its "Locked" child.
				if (levelsStatus[currentWorld][i] == (int)LevelStatus.Locked)
				{
					levelButtons[i].collider.enabled = false;
					
					for (int j = 0; j < levelButtons[i].transform.childCount; j++)
					{
						if (levelButtons[i].transform.GetChild (j).name.Contains ("Locked"))
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (true);
						}
						else
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (false);
						}
					}
				}
				
				if (levelsStatus[currentWorld][i] == (int)LevelStatus.Unlocked)
				{
					levelButtons[i].collider.enabled = true;
					
					for (int j = 0; j < levelButtons[i].transform.childCount; j++)
					{
						if (levelButtons[i].transform.GetChild (j).name.Contains ("unlocked"))
						{
							levelButtons[i].transform.GetChild (j).renderer.enabled = true;
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (true);
						}
						else
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (false);
						}
					}
				}
				
				// A status above zero shows the "done" frame with its star child and hides the
				// slot's other children.
				if (levelsStatus[currentWorld][i] > 0)
				{
					levelButtons[i].collider.enabled = true;
					
					for (int j = 0; j < levelButtons[i].transform.childCount; j++)
					{
						if (levelButtons[i].transform.GetChild (j).name.Contains ("done"))
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (true);
							levelButtons[i].transform.GetChild (j).renderer.enabled = true;
							for (int k = 0; k < levelButtons[i].transform.GetChild (j).childCount; k++)
							{
								if (levelsStatus[currentWorld][i] == 1)
								{
									if (levelButtons[i].transform.GetChild (j).GetChild (k).name == "x1")
									{
										levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(true);
									}
									else
									{
										levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(false);
									}
								}
								if (levelsStatus[currentWorld][i] == 2)
								{
									if (levelButtons[i].transform.GetChild (j).GetChild (k).name == "x2")
									{
										levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(true);
									}
									else
									{
										levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(false);
									}
								}
								if (levelsStatus[currentWorld][i] == 3)
								{
									if (levelButtons[i].transform.GetChild (j).GetChild (k).name == "x3")
									{
										levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(true);
									}
									else
									{
										levelButtons[i].transform.GetChild (j).GetChild (k).gameObject.SetActive(false);
									}
								}
							}
						}
						else
						{
							levelButtons[i].transform.GetChild (j).gameObject.SetActive (false);
						}
					}
				}
			}
			
			for (int j = 0; j < levelButtons[i].transform.childCount; j++)
			{
				if (levelButtons[i].transform.GetChild (j).name == "LevelNumber")
				{
					levelButtons[i].transform.GetChild (j).gameObject.SetActive (true);
					// Example: in world 1, slot 2 gets the label 13 and the name "Level_13".
					levelButtons[i].transform.GetChild (j).GetComponent<TextMesh>().text = (currentWorld * nrLevels + i + 1).ToString();
					levelButtons[i].name = "Level_" + (currentWorld * nrLevels + i + 1);
				}
			}
		}
	}

	/// <summary>
	/// The current world's button gets the selected sprite, available worlds get the available
	/// sprite, and locked worlds get the locked sprite with their collider off. availableWorlds is
	/// recounted from zero on each call.
	/// </summary>
	void SetCurrentWorld (int _currentWorld)
	{
		if (enebleAll)
		{
			EnableAll();
		}
		availableWorlds = 0;
		for (int i = 0; i < worldButtons.Length; i++)
		{
			if (i == _currentWorld)
			{
				worldButtons[i].GetComponent<SpriteRenderer>().sprite = worldButtons[i].GetComponent<ObjectPossibleSprites>().selected;
				worldButtons[i].collider.enabled = true;
				availableWorlds ++;
			}
			else
			{
				if (worldStatus[i] == (int)WorldStatus.Available)
				{
					worldButtons[i].GetComponent<SpriteRenderer>().sprite = worldButtons[i].GetComponent<ObjectPossibleSprites>().available;
					worldButtons[i].collider.enabled = true;
					availableWorlds ++;
				}
				
				if (worldStatus[i] == (int)WorldStatus.Locked)
				{
					worldButtons[i].GetComponent<SpriteRenderer>().sprite = worldButtons[i].GetComponent<ObjectPossibleSprites>().locked;
					worldButtons[i].collider.enabled = false;
				}
			}
		}
		
		// Level buttons are redrawn for the new world before saving, so edits such as EnableAll
		// are saved with them.
		SetCurrentLevel (selectedLevel);

		gameStatus.SaveGameStatus ();
		
		if (interfaceDisabled)
		{
			interfaceDisabled = false;
			// Input is re-enabled only if a world change disabled it, not on the first draw.
			EnableControllerInterface (gameObject);
		}
	}

	public override void LoadNewScene (string SceneNames, bool autotransition, 
	                         LoadingDirection direction, string LoadingGraphicsEnum)
	{
		Debug.Log ("current level " + selectedLevel);

		Singleton<GameManager>.Instance.GetSoundManager().AddLoopSound ("Ingame", true, true);
		
		// The choice is passed on through GameStatus.selectedLevel.
		gameStatus.selectedLevel = selectedLevel;
		
		if (SceneNames.Contains("Level"))
		{
			// Any scene name containing "Level" is replaced with the selected level; for example,
			// selectedLevel 12 loads "Level13".
			SceneNames = "Level" + (selectedLevel + 1);
		}
		
		base.LoadNewScene (SceneNames,  autotransition, 
		                   direction,  LoadingGraphicsEnum);
	}
}
