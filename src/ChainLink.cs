/*
 * Holds one static flag that all scripts share without needing an instance.
 */
using UnityEngine;

public class ChainLink : MonoBehaviour {
    public static bool isLevelFail;
}
