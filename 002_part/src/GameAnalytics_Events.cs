/*
 * Lists the analytics event kinds: vehicle choice, level start and end, purchase.
 */
using UnityEngine;

public enum GameAnalytics_Events
{
	VehicleSelected,
	LevelStarted,
	LevelEnded,
    InAppPurchased
}
