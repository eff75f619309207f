/*
 * Lists five floor kinds; SOFT, being first, is the default.
 */
using UnityEngine;

public enum FloorType
{
	SOFT,
	HARD,
	DIRT,
	TOWER,
	WET
}
