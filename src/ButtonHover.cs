using UnityEngine;

/// <summary>
/// The pointer is over a button.
/// </summary>
public delegate void ButtonHover (GameObject button);         //onScreen button pressed
