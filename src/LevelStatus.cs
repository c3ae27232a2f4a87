/*
 * Level states rank from Locked at -1 through Unlocked at 0 to Excelent at 3, so the numeric
 * values follow progress.
 */
using UnityEngine;

public enum LevelStatus
{
	Locked = -1,
	Unlocked = 0,
	Ok = 1,
	Good = 2,
	Excelent = 3
}
