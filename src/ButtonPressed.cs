using UnityEngine;

/// <summary>
/// An on-screen button was activated.
/// </summary>
public delegate void ButtonPressed (GameObject button);			//onScreen button pressed
