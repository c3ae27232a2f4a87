/*
 * Chooses whether a colour tween runs to a colour or from it.
 */
using UnityEngine;

public enum ColorTween
{
	ColorTo,
	ColorFrom
	}
