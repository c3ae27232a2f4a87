/*
 * Declares callback types for on-screen direction controls and touches; Keys has none alongside
 * the four directions.
 */
using UnityEngine;

public delegate void ScreenControllPressed(Keys key);
public delegate void ScreenControllReleased(Keys key);
public delegate void ScreenTouch(Vector2 position);

public enum Keys
{
    up,
    down,
    left,
    right,
    none,

}
