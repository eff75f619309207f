/*
 * Two-value choice between Play and Stop, Play being the default.
 */
using FullSerializer;
using UnityEngine;

public enum FMODMusicAction
{
	Play,
	Stop
}
