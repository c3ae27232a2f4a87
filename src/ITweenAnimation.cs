/*
 * Defines the kinds of tween: moving, scaling and rotating. It also declares three MakeTween
 * overloads, chosen by whether the first argument is a MoveTween, a FadeTween or a Color, and each
 * takes an iTween ease type.
 */
using UnityEngine;

public enum MoveTween
{
    MoveTo,
    ScaleTo,
    MoveFrom,
    ScaleFrom,
    RotateTo,
    RotateFrom,
    RotateBy
}

public interface ITweenAnimation {
    /// <summary>
    /// The axes and duration default to 1 and the delay to 0, so a call that names only the tween
    /// type and object still passes complete values.
    /// </summary>
    void MakeTween(   MoveTween tweenType, GameObject objToTween, float customX = 1, float customY = 1,
                      float customZ = 1, float customTime = 1, iTween.EaseType easeType = iTween.EaseType.linear,
                      bool isLocal = false, string OnCompleteMethod = "OnCompleteTween", GameObject onCompleteTarget = null,
                      float customTweenDelay = 0, string customTweenName = "");

    void MakeTween(   FadeTween tweenType, GameObject objToTween, float customAlpha = 1,
                      float customTime = 1, iTween.EaseType easeType = iTween.EaseType.linear, string OnCompleteMethod = "OnCompleteTween",
                      GameObject onCompleteTarget = null, float customTweenDelay = 0, string customTweenName = "");

    void MakeTween(   Color customColor, ColorTween tweenType, GameObject objToTween = null,
                      float customTime = 1, iTween.EaseType easeType = iTween.EaseType.linear, string OnCompleteMethod = "OnCompleteTween",
                      GameObject onCompleteTarget = null, string name = "");


    /// <summary>
    /// Every MakeTween overload defaults its completion method name to OnCompleteTween, which
    /// matches this member.
    /// </summary>
    void OnCompleteTween();
}
