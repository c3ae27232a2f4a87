/*
 * Each MakeTween overload starts a fresh iTween hash holding only its own value keys (x, y and z
 * with a local flag, alpha, or color). It then adds the shared time, delay, ease, callback and
 * name through AddCommonValues and starts the matching iTween call on the object. No state is kept
 * between calls.
 */
using UnityEngine;

/// <summary>
/// Hands each tween to iTween. Tweens ignore the time scale, so the coin flight and the loading
/// slide run while the game is paused.
/// </summary>
public class TweenManager : ITweenAnimation
{
	/// <summary>
	/// The same x, y and z mean a position, a scale or rotation angles, depending on tweenType. A
	/// type outside the seven cases below starts no tween.
	/// </summary>
	public void MakeTween(MoveTween tweenType, GameObject objToTween, float customX, float customY, float customZ, float customTime,
	                      iTween.EaseType easeType, bool isLocal, string OnCompleteMethod, GameObject onCompleteTarget,
	                      float customTweenDelay, string customTweenName)
	{
		System.Collections.Hashtable hash = iTween.Hash("x", customX, "y", customY, "z", customZ, "islocal", isLocal);
		AddCommonValues(hash, customTime, easeType, OnCompleteMethod, onCompleteTarget, customTweenDelay, customTweenName);
		switch (tweenType)
		{
		case MoveTween.MoveTo:
			iTween.MoveTo(objToTween, hash);
			break;
		case MoveTween.ScaleTo:
			iTween.ScaleTo(objToTween, hash);
			break;
		case MoveTween.MoveFrom:
			iTween.MoveFrom(objToTween, hash);
			break;
		case MoveTween.ScaleFrom:
			iTween.ScaleFrom(objToTween, hash);
			break;
		case MoveTween.RotateTo:
			iTween.RotateTo(objToTween, hash);
			break;
		case MoveTween.RotateFrom:
			iTween.RotateFrom(objToTween, hash);
			break;
		case MoveTween.RotateBy:
			iTween.RotateBy(objToTween, hash);
			break;
		}
	}

	public void MakeTween(FadeTween tweenType, GameObject objToTween, float customAlpha, float customTime, iTween.EaseType easeType,
	                      string OnCompleteMethod, GameObject onCompleteTarget, float customTweenDelay, string customTweenName)
	{
		System.Collections.Hashtable hash = iTween.Hash("alpha", customAlpha);
		AddCommonValues(hash, customTime, easeType, OnCompleteMethod, onCompleteTarget, customTweenDelay, customTweenName);
		// Any value other than FadeTo fades from the given alpha.
		if (tweenType == FadeTween.FadeTo)
			iTween.FadeTo(objToTween, hash);
		else
			iTween.FadeFrom(objToTween, hash);
	}

	/// <summary>
	/// Color tweens always start with no delay; name is used as the tween's name.
	/// </summary>
	public void MakeTween(Color customColor, ColorTween tweenType, GameObject objToTween, float customTime, iTween.EaseType easeType,
	                      string OnCompleteMethod, GameObject onCompleteTarget, string name)
	{
		System.Collections.Hashtable hash = iTween.Hash("color", customColor);
		AddCommonValues(hash, customTime, easeType, OnCompleteMethod, onCompleteTarget, 0, name);
		if (tweenType == ColorTween.ColorTo)
			iTween.ColorTo(objToTween, hash);
		else
			iTween.ColorFrom(objToTween, hash);
	}

	void AddCommonValues(System.Collections.Hashtable hash, float time, iTween.EaseType easeType, string onComplete,
	                     GameObject onCompleteTarget, float delay, string name)
	{
		// Hashtable.Add throws on a key that is already there, so the callers' hashes must hold
		// none of the keys added here, as each overload ensures by building its hash with only its
		// own keys.
		hash.Add("time", time);
		hash.Add("delay", delay);
		hash.Add("easetype", easeType);
		hash.Add("oncomplete", onComplete);
		// Without a target iTween sends the callback to the tweened object itself.
		if (onCompleteTarget != null)
			hash.Add("oncompletetarget", onCompleteTarget);
		hash.Add("name", name);
		hash.Add("ignoretimescale", true);
	}

	/// <summary>
	/// The default callback name; the tweened object has nothing to do when it is sent.
	/// </summary>
	public void OnCompleteTween()
	{
	}
}
