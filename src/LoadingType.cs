/*
 * LoadingDone callbacks receive a LoadMessages code, where zero means success; LoadingType tells
 * scenes, interfaces and popups apart.
 */
using UnityEngine;



public delegate void LoadingDone(LoadMessages errorMessage);

public enum LoadMessages
{
    SUCCESS = 0,
    ERROR = 1,
}

public enum LoadingType
{
    Scene = 0,
    Interface = 1,
    Popup = 2,
}
