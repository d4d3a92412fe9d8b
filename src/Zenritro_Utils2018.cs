using UnityEngine;

public class Zenritro_Utils2018 {
    // Shows message to the player as a toast; with no device here it is logged.
    public static void jarToast (string message, bool longDuration, bool centered) {
        Debug.Log (message);
    }
}
