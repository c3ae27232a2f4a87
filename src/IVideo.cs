/*
 * Declares showing and destroying a video, plus an onVideoComplete event of the parameterless
 * VideoComplete delegate type.
 */
using UnityEngine;

public delegate void VideoComplete();

public interface IVideo
{
    event VideoComplete onVideoComplete;
    void TriggerVideoCompleteEvent();
    void ShowVideo();
    void DestroyVideo();
}
