/*
 * Four direction flags making up one live snapshot of held controls.
 */
using UnityEngine;

public class UserInput
{
    public bool up = false;
    public bool down = false;
    public bool left = false;
    public bool right = false;
}
