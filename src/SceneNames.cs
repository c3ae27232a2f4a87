/*
 * Scene identifiers are int-backed and numbered from zero in declaration order, so reordering them
 * changes their values.
 */
using UnityEngine;

public enum SceneNames:int { Ovi,Dragos,Mury , MainScene, MenuScene, Level1}
