using UnityEngine;

/// <summary>
/// The objectives of one set, checked against the run's counters on PlayerManager. Set N is met at
/// 5 x N jumps ("obj1"), 5 x N rolls ("obj2") and 10 x N colour switches ("obj3"). When all three
/// are met, the next set ("objSet") and one more multiplier ("extramultiplier") are saved.
/// </summary>
public abstract class ObjectivesSet : MonoBehaviour {

    public PlayerManager playerManager;

    bool checkPending = false;

    protected abstract int setNumber { get; }

    /// <summary>
    /// PlayerManager calls this on every touched frame, so only one check is pending at a time.
    /// </summary>
    public void oneSecondDelay()
    {
        if (!checkPending)
        {
            checkPending = true;
            Invoke("checkObjectives", 1f);
        }
    }

    void checkObjectives()
    {
        checkPending = false;

        if (playerManager.objJump >= 5 * setNumber)
        {
            PlayerPrefs.SetInt("obj1", 1);
        }

        if (playerManager.objRoll >= 5 * setNumber)
        {
            PlayerPrefs.SetInt("obj2", 1);
        }

        // Set 13's third objective is changing the outfit instead (changeOutfitObjective).
        if (setNumber != 13 && playerManager.objColorSwitch >= 10 * setNumber)
        {
            PlayerPrefs.SetInt("obj3", 1);
        }

        if (PlayerPrefs.GetInt("obj1") == 1 && PlayerPrefs.GetInt("obj2") == 1 && PlayerPrefs.GetInt("obj3") == 1)
        {
            PlayerPrefs.SetInt("objSet", PlayerPrefs.GetInt("objSet") + 1);
            PlayerPrefs.SetInt("extramultiplier", PlayerPrefs.GetInt("extramultiplier") + 1);
            PlayerPrefs.SetInt("obj1", 0);
            PlayerPrefs.SetInt("obj2", 0);
            PlayerPrefs.SetInt("obj3", 0);

            // The next touched frames tell the new set.
            playerManager.callObjSetToCall();
        }
    }
}
