/*
 * Twelve keys in semitone order from A, spelled with flats.
 */
using UnityEngine;

public enum MusicKey
{
	A,
	Bb,
	B,
	C,
	Db,
	D,
	Eb,
	E,
	F,
	Gb,
	G,
	Ab

}
