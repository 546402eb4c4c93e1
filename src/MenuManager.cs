/*
 * Tracks in a static flag whether the menu is showing: enabling sets it, and callIntroComplete
 * clears it and hides the object.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

    public static bool menuActive = false;
    public static bool introComplete = false;

    void OnEnable()
    {
        menuActive = true;
    }

    public void callIntroComplete()
    {
        menuActive = false;
        gameObject.SetActive(false);
    }
}
