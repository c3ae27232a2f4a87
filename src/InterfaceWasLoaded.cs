/*
 * Declares two callback types: one for a loaded interface, named as text, and one for a closed
 * popup, given its parent object.
 */
using UnityEngine;

public delegate void InterfaceWasLoaded(string currentInterface);
public delegate void PopupWasClosed(GameObject parent);
