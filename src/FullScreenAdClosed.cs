/*
 * Parameterless callback that IAds raises through onFullScreenAdClosed when a full-screen ad
 * closes.
 */
using UnityEngine;

public delegate void FullScreenAdClosed();
