using UnityEngine;

public class LaserManager : MonoBehaviour {

    public static bool saveMeActive = false;
    public static bool tutorialSuccess = false;
    public static bool resetObstacles = false;
    public static bool changeColorLevel = false;

    // Save-me is on offer until turbo mode turns it off.
    public static bool saveMe = true;

    /// <summary>
    /// Clears the lanes ahead of a head start: ObstacleManager moves each holder past x = 0 on to
    /// 40.5.
    /// </summary>
    public static void headStart()
    {
        resetObstacles = true;
    }

    public static void turboMode()
    {
        resetObstacles = true;
    }
}
