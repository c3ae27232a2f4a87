/*
 * Declares a parameterless callback type for the completion of a logo animation.
 */
using UnityEngine;

public delegate void LogoAnimationComplete();
