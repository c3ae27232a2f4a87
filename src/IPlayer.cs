using UnityEngine;

/// <summary>
/// A controllable player that reports its death.
/// </summary>
public interface IPlayer {					//for player on/off checkPoint

	event PlayerIsDead onPlayerIsDead;

	void TriggerPlayerIsDeadEvent();

	void Move(UserInput input) ;
}
