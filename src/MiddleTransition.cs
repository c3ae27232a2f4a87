/*
 * Declares three parameterless callback types: one for a transition's midpoint and one each for
 * its positive and negative completion.
 */
using UnityEngine;

public delegate void MiddleTransitionReached();
public delegate void PositiveTransitionDone();
public delegate void NegativeTransitionDone();
