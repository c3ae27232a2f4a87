/*
 * Declares a parameterless callback type for player death and the story segments as enum values.
 */
using UnityEngine;

public delegate void PlayerIsDead();

public enum Story
{
    TitleStory,
    CarStory,
    World1Story,
    World2Story,
}
