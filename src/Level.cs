using UnityEngine;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Serializable so it can go into the save data inside SavedProperties.
/// </summary>
[Serializable]
public class Level {
	public int pizzaMoney;
	public  LevelStatus levelStatus;
	public int percentToComplete;

	/// <summary>
	/// Explicit defaults: 50 percent to complete, Locked, 60 pizza money.
	/// </summary>
	public Level([Optional, DefaultParameterValue(50)]int _percentToComplete, 
	             [Optional, DefaultParameterValue(LevelStatus.Locked)]LevelStatus _levelStatus,
	             int _pizzaMoney = 60)			//parameter with default value is needed if i override the constructor
	{
		pizzaMoney = _pizzaMoney;
		levelStatus = _levelStatus;
		percentToComplete = _percentToComplete;
	} 
}
