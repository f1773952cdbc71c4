/*
 * Flags that can be combined, held in bits 24, 25 and 26, above every lower bit.
 */
using UnityEngine;

[System.Flags]
public enum tk2dTileFlags
{
	None	= 0,
	FlipX	= 1 << 24,
	FlipY	= 1 << 25,
	Rot90	= 1 << 26,
}
