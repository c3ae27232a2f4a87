/*
 * Game-flow commands: start, pause, level complete, game complete, level failed.
 */
using UnityEngine;

public interface ILevelController
{
	void StartGame();
	void PauseGame();
	void LevelComplete();
	void GameComplete();
	void LevelFailed();
}
