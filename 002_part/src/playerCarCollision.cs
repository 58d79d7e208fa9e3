using UnityEngine;

public class playerCarCollision : MonoBehaviour {

	/// <summary>
	/// Set when the level is failed; static, so Start resets it for each scene load.
	/// </summary>
	public static bool isLevelFail = false;

	void Start () {
		isLevelFail = false;
	}
}
