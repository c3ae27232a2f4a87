/*
 * Chooses which axes a scaling applies to: horizontal, vertical or both.
 */
using UnityEngine;

public enum ScaleType
{
    Horizontal,
    Vertical,
    Both
}
