/*
 * Flags set in bits 24, 25 and 26, so they combine by bitwise OR.
 */
using UnityEngine;

[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 0x01000000,
	FlipY = 0x02000000,
	Rot90 = 0x04000000,
}
