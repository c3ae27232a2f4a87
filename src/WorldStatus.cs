/*
 * World states begin at one, so a zero default value matches no named state.
 */
using UnityEngine;

public enum WorldStatus
{
    Available = 1,
    Selected,
    Locked
}
