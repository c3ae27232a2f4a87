/*
 * Declares setting a custom time scale and restoring the default one.
 */
using UnityEngine;

public interface ITimeScale {
    void SetTimeScale(float timeScale);
    void SetDefaultTimeScale();
}
