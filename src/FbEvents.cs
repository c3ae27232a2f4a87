/*
 * Static events relay Facebook results to any subscriber, and each Trigger method raises its event
 * only when a handler is attached, so raising with none does nothing.
 */
using UnityEngine;

public delegate void FbShareSuccess();
public delegate void FbErrorMessage(string message);
public delegate void FbPageIsLiked(bool isLiked);

/// <summary>
/// Results of the Facebook calls made by FbFunctions.
/// </summary>
public class FbEvents
{
	public static event FbShareSuccess onShareSuccess;
	public static event FbErrorMessage onErrorMessage;
	public static event FbPageIsLiked onPageIsLiked;

	public static void TriggerShareSuccessEvent()
	{
		if (onShareSuccess != null)
			onShareSuccess();
	}

	public static void TriggerErrorMessageEvent(string message)
	{
		if (onErrorMessage != null)
			onErrorMessage(message);
	}

	public static void TriggerPageIsLikedEvent(bool isLiked)
	{
		if (onPageIsLiked != null)
			onPageIsLiked(isLiked);
	}
}
