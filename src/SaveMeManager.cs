/*
 * While LaserManager.saveMeActive is set, it freezes the score and shows saveMeObject 2.1 s later,
 * once per offer. Clearing the flag unfreezes the score, and PlayerManager resets invokeOnce on
 * revive.
 */
using UnityEngine;

public class SaveMeManager : MonoBehaviour {

    public GameObject saveMeObject;
    public bool invokeOnce = false;

    void saveMeDelay() {
        saveMeObject.gameObject.SetActive(true);
    }

    void Update()
    {
            if (LaserManager.saveMeActive == true) {

            if (invokeOnce == false)
            {
                Invoke("saveMeDelay", 2.1f);
                invokeOnce = true;
            }

            ScoreManager.freezeScore = true;
            }

            if (LaserManager.saveMeActive == false)
            {
                ScoreManager.freezeScore = false;
            }
    }
}
