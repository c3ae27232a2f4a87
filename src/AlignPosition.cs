/*
 * Names the four screen corners a position can be aligned to.
 */
using UnityEngine;

public enum AlignPosition
{
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight

}
