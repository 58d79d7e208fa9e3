/*
 * The two play modes the game tells apart: free and career.
 */
using UnityEngine;

public enum GameMode
 {
	FreeMode,
	CareerMode
}
