using UnityEngine;

/// <summary>
/// The boosts chosen before a race; GameController shows their buttons.
/// </summary>
public class boostSelection : MonoBehaviour {

	public static bool isArmor = false;
	public static bool isRepair = false;
	public static bool isNitro = false;
}
