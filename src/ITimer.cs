/*
 * Declares a timer that can count up or down, supports start, pause, resume, stop and reset, and
 * reports its time as a number or formatted text.
 */
using UnityEngine;

public interface ITimer {
    void SetPositiveOrNegativeCounter(bool positive = true);
    void UpdateTime(float value);
    void ResetTimer();
    void StartTimer();
    void PauseTimer();
    void ResumeTimer();
    void StopTimer();
    float GetFloatTime();
    string GetFormatedTime(float timeInSeconds = -1);
}
