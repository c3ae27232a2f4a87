/*
 * Callback signature that reports the LoadMessages outcome when a cloud load finishes.
 */
using UnityEngine;

public delegate void CloudLoadingDone(LoadMessages errorMessage);
