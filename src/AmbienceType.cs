/*
 * Names five ambience settings, OUTSIDE first as the default.
 */
using FullSerializer;
using UnityEngine;

public enum AmbienceType
{
    OUTSIDE,
    THRONE_ROOM,
    DUNGEON,
    BED_CHAMBER,
    COUNCIL_CHAMBER
}
