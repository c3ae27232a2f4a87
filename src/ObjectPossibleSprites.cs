/*
 * Holds three sprites, available, selected and locked, for other code to pick from.
 */
using UnityEngine;

public class ObjectPossibleSprites : MonoBehaviour {
    public Sprite available;
    public Sprite selected;
    public Sprite locked;

}
