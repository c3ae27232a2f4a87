/*
 * Declares loading transition directions, including one that uses the interface's own animation,
 * and the loading graphics that can be chosen.
 */
using UnityEngine;

public enum LoadingDirection
{
    Default,
    LeftToRight,
    RightToLeft,
    BottomToTop,
    TopToBottom,
    None_UseInterfaceAnimation
}

public enum LoadingGraphics
{
    LoadingPrefab,
    LoadingPrefabTest,
}
