/*
 * Chooses whether a fade tween runs to a value or from it.
 */
using UnityEngine;

public enum FadeTween
{
	FadeTo,
	FadeFrom
	}
