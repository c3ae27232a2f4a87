using UnityEngine;

/// <summary>
/// A button was pushed down; gets the button object.
/// </summary>
public delegate void ButtonDown (GameObject button);      //not on every view
