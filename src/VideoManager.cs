using UnityEngine;

/// <summary>
/// Plays the intro movie full screen; the device returns when the movie is over.
/// </summary>
public class VideoManager : MonoBehaviour, IVideo
{
	public event VideoComplete onVideoComplete;

	public void TriggerVideoCompleteEvent()
	{
		if (onVideoComplete != null)
		{
			onVideoComplete();
		}
	}

	public void ShowVideo()
	{
		DebugMessages.Write("Video shown");
		Handheld.PlayFullScreenMovie("IntroVideo.mp4");
		TriggerVideoCompleteEvent();
	}

	public void DestroyVideo()
	{
		Destroy(this);
	}
}
