using UnityEngine;

public class LivesManager : MonoBehaviour {

    /// <summary>
    /// The lives left in the run. StartGame keeps this value when no extra hearts are owned, so a
    /// run starts with one.
    /// </summary>
    public static int playerLives = 1;
}
