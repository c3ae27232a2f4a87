using UnityEngine;

/// <summary>
/// A button was released; in game this clears a direction.
/// </summary>
public delegate void ButtonUp (GameObject button);         //not on every view
