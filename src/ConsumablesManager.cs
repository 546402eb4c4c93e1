using UnityEngine;

/// <summary>
/// Holds what the consumables bought before a run switch on.
/// </summary>
public class ConsumablesManager : MonoBehaviour {

    public static bool turboModeActive = false;

    // Turbo mode sets 0 (objective obstacles off), a normal run 1.
    public static int objObstaclesOnOff = 1;

    public bool headStartActive = false;
}
