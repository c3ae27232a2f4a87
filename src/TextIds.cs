/*
 * Text identifiers have explicit integer values, starting with null_id at zero.
 */
using UnityEngine;

public enum TextIds
{
	null_id = 0,
	play_id = 1,
	aaa_id = 2,				
}
