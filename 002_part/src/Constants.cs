/*
 * Holds one static flag, gamepause, starting false for the process.
 */
using UnityEngine;

public class Constants {

	public static bool gamepause = false;
}
