/*
 * Drives the scenery animators from the shared static gameSpeed and turns that speed into a
 * ScoreManager.speedToScore band every frame. Start finds five named scene objects and sets
 * slowmotionDivider to 1. SlowmotionManager changes gameSpeed and the divider together. Every band
 * edge is divided by the divider, so a slowed speed keeps its score. While PlayerManager's reset
 * flag is true, gameSpeed is held at 0.5.
 */
using UnityEngine;

public class SpeedManager : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances and written by SlowmotionManager. 0.5 is the starting speed that
    /// Reset restores.
    /// </summary>
    public static float gameSpeed = 0.5f;

    /// <summary>
    /// Every band edge is divided by this value. It is 1 in normal play and 3.5 while slowmotion is
    /// on.
    /// </summary>
    public static float slowmotionDivider;

    //Gets the animators for the bridge, the lightposts, the train rail and the buildings to adjust the speed.
    Animator anim_bridge;
    Animator anim_MGlightpost;
    Animator anim_BGlightpost;
    Animator anim_trainRail;
    Animator anim_FBGbuildings;

    void Reset()
    {
        gameSpeed = 0.5f;
    }

    // Use this for initialization
    void Start()
    {
        slowmotionDivider = 1;

        // GameObject.Find only returns active objects. Each of these must exist and be active when
        // Start runs, or the speed writes in Update fail.
        anim_bridge = GameObject.Find("bridgeBottom").GetComponent<Animator>();
        anim_MGlightpost = GameObject.Find("MG_lightpost").GetComponent<Animator>();
        anim_BGlightpost = GameObject.Find("BG_lightpost").GetComponent<Animator>();
        anim_trainRail = GameObject.Find("BG_trainRail").GetComponent<Animator>();
        anim_FBGbuildings = GameObject.Find("FBG_buildings").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //If the game is reset, reset the speed.
        if (PlayerManager.resetGame == true)
        {
            // This runs on every frame the flag stays true, holding gameSpeed at 0.5 for that
            // time.
            Reset();
        }

        //set the animation speed of all the objects to the game speed.
        anim_bridge.speed = gameSpeed;
        anim_MGlightpost.speed = gameSpeed;
        anim_BGlightpost.speed = gameSpeed;
        anim_trainRail.speed = gameSpeed;
        anim_FBGbuildings.speed = gameSpeed;


        // Bands are 0.1 wide and share their edges. Because of the else-if order, an exact edge
        // goes to the lower band, so a speed of 0.5 scores 1, not 2. A speed below 0.4 or above
        // 2.0 (each divided by the divider) matches no band and leaves speedToScore at its last
        // value.
        if (gameSpeed <= 0.5f / slowmotionDivider && gameSpeed >= 0.4f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 1;
        }

        else if (gameSpeed <= 0.6f / slowmotionDivider && gameSpeed >= 0.5f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 2;
        }

        else if (gameSpeed <= 0.7f / slowmotionDivider && gameSpeed >= 0.6f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 3;
        }

        else if (gameSpeed <= 0.8f / slowmotionDivider && gameSpeed >= 0.7f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 4;
        }

        else if (gameSpeed <= 0.9f / slowmotionDivider && gameSpeed >= 0.8f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 5;
        }

        else if (gameSpeed <= 1.0f / slowmotionDivider && gameSpeed >= 0.9f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 6;
        }

        else if (gameSpeed <= 1.1f / slowmotionDivider && gameSpeed >= 1.0f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 7;
        }

        else if (gameSpeed <= 1.2f / slowmotionDivider && gameSpeed >= 1.1f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 8;
        }

        else if (gameSpeed <= 1.3f / slowmotionDivider && gameSpeed >= 1.2f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 9;
        }

        else if (gameSpeed <= 1.4f / slowmotionDivider && gameSpeed >= 1.3f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 10;
        }

        else if (gameSpeed <= 1.5f / slowmotionDivider && gameSpeed >= 1.4f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 11;
        }

        else if (gameSpeed <= 1.6f / slowmotionDivider && gameSpeed >= 1.5f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 12;
        }

        else if (gameSpeed <= 1.7f / slowmotionDivider && gameSpeed >= 1.6f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 13;
        }

        else if (gameSpeed <= 1.8f / slowmotionDivider && gameSpeed >= 1.7f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 14;
        }

        else if (gameSpeed <= 1.9f / slowmotionDivider && gameSpeed >= 1.8f / slowmotionDivider)
        {
            ScoreManager.speedToScore = 15;
        }

        else if (gameSpeed <= 2.0f / slowmotionDivider && gameSpeed >= 1.9f / slowmotionDivider)
        {
            // This top band scores 16. Faster speeds keep that score because no branch matches
            // them.
            ScoreManager.speedToScore = 16;
        }


    }
}
