/*
 * Submits a long score and opens the leaderboard display.
 */
using UnityEngine;

public interface ILeaderboard
{
	void SubmitScore(long score);
	void ShowLeaderboard();
}
