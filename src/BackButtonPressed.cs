using UnityEngine;

/// <summary>
/// Back button press, which not every view handles.
/// </summary>
public delegate void BackButtonPressed();      //not on every view
