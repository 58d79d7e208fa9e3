/*
 * Lists the screens reported to analytics: menus, vehicle and level selection, ten levels.
 */
using UnityEngine;

public enum GameAnalytics_Views {
	MainMenuScene,
	VehicleSelection,
	LevelsSelection,
	level1,
	level2,
	level3,
	level4,
	level5,
	level6,
	level7,
	level8,
	level9,
	level10
}
