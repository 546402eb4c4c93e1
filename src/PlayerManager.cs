/*
 * Runs the player in a touch-controlled runner. On each frame with touches, Update hands off to
 * UpdateTouch, which maps screen zones to one of four watch colors, right-side swipes to animation
 * states, and right-side double taps to slow motion. The chosen color lives in static fields
 * (watchcolorCheck, playerColor, watchcolor, trailcolor) that other scripts read, and each color
 * method updates those and restyles the on-screen indicators. Start must run first: it sizes the
 * touch zones from the screen, caches the components and light every other method uses, and reads
 * the objective set from PlayerPrefs. Death, play-again and the two revive paths (orbs or ad) hide
 * or restore the same sprites, animators and light, and the orb path also charges and reprices the
 * next revive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Audio;

public class PlayerManager : MonoBehaviour {

    public static bool resetGame = false;
    /// <summary>
    /// Set once a swipe registers, so a touch drives at most one animation state until a touch
    /// ends; being static, it is shared by every finger and instance.
    /// </summary>
    public static bool hasSwiped = false;
    public static bool playAgainClicked = false;
    public static bool slowmoUsedStatic = false;

    public SpriteRenderer helperKeys;
    public SpriteRenderer helperArrow;
    public Animator helperKeyAnim;
    public MoveObstaclesAwake moveObstacle1;
    public MoveObstaclesAwake moveObstacle2;

    /// <summary>
    /// Straight-line pixel distance from the swipe's start point, recomputed on each Moved frame in
    /// the swipe area and cleared when a touch ends.
    /// </summary>
    float distance = 0;

    /// <summary>
    /// Start point of the current swipe, captured on a Began in the swipe area and replaced by an
    /// empty Touch when a touch ends.
    /// </summary>
    Touch initialTouch = new Touch();
    public Animator anim_player;
    public Animator anim_watch;
    BoxCollider2D collider_player;
    SpriteRenderer sprite_player;
    SpriteRenderer sprite_watch;
    public static Light watchcolor;
    public static ParticleSystem trailcolor;
    public GameObject endGame_stats;
    public Animator endGameAnimator;
    public SaveMeValues orbsNeeded;
    public Image lives;
    public GameObject livesBG;

    public GameObject flashScreen;
    public Animator flashScreenAnimator;
    /// <summary>
    /// Lives granted by either revive path; it is assigned to LivesManager.playerLives, not added.
    /// </summary>
    public int saveMeLives = 1;
    public SaveMeValues saveMeValues;

    public AudioSource music_b;
    public AudioSource music_g;
    public AudioSource music_r;
    public AudioSource music_y;
    public AudioMixer audioMix;

    /// <summary>
    /// Current watch color code: 1 blue, 2 green, 3 red, 4 yellow. The pressed methods do nothing
    /// when it already matches, and QWERIndicator reads it.
    /// </summary>
    public static int watchcolorCheck = 1;
    public static int MovementCheck = 0;
    private int fingers = 0;


    //indicators
    public SpriteRenderer blueCross;
    public SpriteRenderer greenCross;
    public SpriteRenderer redCross;
    public SpriteRenderer yellowCross;

    public SpriteRenderer blueAngle;
    public SpriteRenderer greenAngle;
    public SpriteRenderer redAngle;
    public SpriteRenderer yellowAngle;

    public GameObject touchCross;

    public SlowmotionManager slowmotionManager;
    public SaveMeManager saveMeManager;
    public Transform playerRespawn;
    public GameObject notEnoughOrbs;
    public GameObject saveMeScreen;
    public ConsumablesManager consumablesManager;
    public AnalyticsManager analyticsManager;
    public ObstacleManager obstacleReset;

    int saveMeReduction;
    /// <summary>
    /// Offset added to SpeedManager.gameSpeed before the logarithm in updateSpeed; Start sets it to
    /// 1.6.
    /// </summary>
    public float runLogSpeed;

    //objective counters
    public int objJump = 0;
    /// <summary>
    /// These counters track per-run actions: rolls per RollingSound call, dives per dive call, orb
    /// revives in saveMeUsed, and real color changes in the pressed methods.
    /// </summary>
    public int objRoll = 0;
    public int objDive = 0;
    public int objSaveMe = 0;
    public int objColorSwitch = 0;

    int currentObjSet; // to be used to look up between different pages of objectives

    //objective sets to call
    public ObjectivesSet1 oSet1;
    public ObjectivesSet2 oSet2;
    public ObjectivesSet3 oSet3;
    public ObjectivesSet4 oSet4;
    public ObjectivesSet5 oSet5;
    public ObjectivesSet6 oSet6;
    public ObjectivesSet7 oSet7;
    public ObjectivesSet8 oSet8;
    public ObjectivesSet9 oSet9;
    public ObjectivesSet10 oSet10;
    public ObjectivesSet11 oSet11;
    public ObjectivesSet12 oSet12;
    public ObjectivesSet13 oSet13;
    public ObjectivesSet14 oSet14;
    public ObjectivesSet15 oSet15;
    public ObjectivesSet16 oSet16;
    public ObjectivesSet17 oSet17;
    public ObjectivesSet18 oSet18;
    public ObjectivesSet19 oSet19;
    public ObjectivesSet20 oSet20;
    /// <summary>
    /// Index loaded from the PlayerPrefs key objSet in Start. Values 1 to 20 select oSet1 to
    /// oSet20; anything else selects none, including the 0 returned when the key is absent.
    /// </summary>
    public int objSetToCall;


    //direction vars (sdk)

    float dir1, dir2, dir3, dir4, dir5, dir6, dir7, dir8;

    //player sounds
    public AudioSource footstep1;
    public AudioSource footstep2;
    public AudioSource footstep3;
    public AudioSource footstep4;
    public AudioSource footstep5;
    public AudioSource footstep6;
    public AudioSource footstep7;

    public AudioSource rolling1;
    public AudioSource rolling2;
    public AudioSource jumping;
    public AudioSource landing;

    int randomFootstep;
    int randomRolling;

    //slowmotion
    public bool slowmoUsed = false;
    /// <summary>
    /// Blocks another slow-motion toggle for 0.7 s after one fires, so the frames right after a
    /// toggle cannot switch it back.
    /// </summary>
    bool slowmoDelay = false;

    //sfx
    public AudioSource colorSwitch;
    public AudioSource swish;

    /// <summary>
    /// Selects the touch-zone calibration in Start; it is fixed at 3, so only the screen-ratio
    /// branch runs.
    /// </summary>
    int smartPhoneType = 3;


    float deviceRatioX;
    float deviceRatioY;
    float deviceHeight;
    float deviceWidth;

    //color changing light
    Color green = new Color((79f / 255f), (210f / 255f), (107f / 255f), 1f);
    Color red = new Color((242f / 255f), (85f / 255f), (85f / 255f), 1f);
    Color yellow = new Color((255f / 255f), (255f / 255f), (96f / 255f), 1f);

    //cross for indicator
    Color crossblue = new Color((85f / 255f), (160f / 255f), (223f / 255f), 0.6f);
    /// <summary>
    /// Starting colors for the cross blink coroutines; yellow starts at alpha 0.4, the others at
    /// 0.6.
    /// </summary>
    Color crossgreen = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.6f);
    Color crossred = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.6f);
    Color crossyellow = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.4f);

    /// <summary>
    /// Static, unlike the other three colors; Start uses it as the initial watch and trail color.
    /// </summary>
    public static Color blue = new Color((85f / 255f), (160f / 255f), (223f / 255f), 1f);

    //playercolor
    public static Color playerColor;

    /// <summary>
    /// White tint for the revive blink in saveMeRespawn, as opposed to playerColor, which
    /// playerFlashColor uses.
    /// </summary>
    Color flashColor = Color.white;
    public Material glitchMaterial;

    /// <summary>
    /// Blinks the player sprite white three times by setting the shader's _FlashAmount to 1 and 0
    /// in turn every 0.02 s, about 0.12 s in all, while the preSlow flash-screen animation plays.
    /// Midway it sets the camera GlitchEffect intensity to 0.8 and disables that effect. It needs
    /// sprite_player from Start and an object named Main Camera.
    /// </summary>
    public IEnumerator saveMeRespawn()
    {
        sprite_player.material.SetColor("_FlashColor", flashColor);
        flashScreen.SetActive(true);
        flashScreenAnimator.Play("preSlow");

        yield return new WaitForSeconds(0.02f);

        sprite_player.material.SetFloat("_FlashAmount", 1f);

        yield return new WaitForSeconds(0.02f);

        sprite_player.material.SetFloat("_FlashAmount", 0f);

        yield return new WaitForSeconds(0.02f);
                               
        sprite_player.material.SetFloat("_FlashAmount", 1f);

        yield return new WaitForSeconds(0.02f);

        sprite_player.material.SetFloat("_FlashAmount", 0f);
        GameObject.Find("Main Camera").GetComponent<GlitchEffect>().intensity = 0.8f;
        GameObject.Find("Main Camera").GetComponent<GlitchEffect>().enabled = false;

        yield return new WaitForSeconds(0.02f);

        sprite_player.material.SetFloat("_FlashAmount", 1f);

        yield return new WaitForSeconds(0.02f);

        sprite_player.material.SetFloat("_FlashAmount", 0f);
    }

    void Start()
    {
        deviceHeight = Screen.height;
        deviceWidth = Screen.width;


        callObjSetToCall();

        if (smartPhoneType == 1)//samsung s9
        {
            dir1 = 23.7f;
            dir2 = 142.2f;
            dir3 = 192.2f;
            dir4 = 474f;
            dir5 = 761f;
            dir6 = 666f;
            dir7 = 667f;
        }
        else if (smartPhoneType == 2) // google pixel xl 2
        {
            dir1 = 23.7f / 2;
            dir2 = 142.2f / 2;
            dir3 = 192.2f / 2;
            dir4 = 474f / 2;
            dir5 = 761f / 2;
            dir6 = 666f / 2;
            dir7 = 667f / 2;
        }
        else if (smartPhoneType == 3) // iphone se
        {
            // Scales each threshold by the current screen size over 1334×750. On a 2668×1500
            // screen both ratios are 2, giving y bounds dir1 = 47.4, dir2 = 284.4, dir4 = 948 and
            // x bounds dir3 = 384.4, dir6 = 950, dir7 = 1050. The lower color row lies between
            // dir1 and dir2 and the upper row between dir2 and dir4. The left column reaches x =
            // dir3 and the middle column runs from dir3 to dir6. Swipes and slow-motion taps use x
            // ≥ dir7.
            deviceRatioY = deviceHeight / 750f;
            deviceRatioX = deviceWidth / 1334f;

            dir1 = 23.7f * deviceRatioY;
            dir2 = 142.2f * deviceRatioY;
            dir3 = 192.2f * deviceRatioX;
            dir4 = 474f * deviceRatioY;
            dir5 = 761f * deviceRatioX;
            dir6 = 475f * deviceRatioX;
            dir7 = 525f * deviceRatioX;

        }

        runLogSpeed = 1.6f;



        // Blinks the blue cross to mark blue as the starting color, matching watchcolorCheck = 1
        // below.
        StartCoroutine(BlueCrossBlink());

        objSaveMe = 0;

        collider_player = GetComponent<BoxCollider2D>();
        sprite_player = GetComponent<SpriteRenderer>();
        sprite_watch = GameObject.Find("Watch").GetComponent<SpriteRenderer>();
        anim_player = GetComponent<Animator>();
        anim_watch = GameObject.Find("Watch").GetComponent<Animator>();
        // setValueForColor and every revive and death method use these statics, so calling them
        // before this Start runs throws a NullReferenceException; being static, they hold the
        // objects found by the most recent Start.
        watchcolor = GameObject.Find("watchLight").GetComponent<Light>();
        trailcolor = GameObject.Find("watchLight").GetComponent<ParticleSystem>();

        // playerColor is not set here; it first gets a value when a color method calls
        // setValueForColor.
        watchcolorCheck = 1;
        watchcolor.color = blue;
        trailcolor.startColor = blue;
    }


    public void dive ()
    {
        objDive++;
    }

    /// <summary>
    /// Ad revive: it runs the same restore steps as saveMeUsed but has no orb check, charge or
    /// repricing, and does not touch objSaveMe or the PlayerPrefs counters. Clearing
    /// LaserManager.saveMeActive lets SaveMeManager unfreeze the score, and resetting invokeOnce
    /// lets the next death schedule the save-me panel again.
    /// </summary>
    public void watchAdSaveMe ()
    {
        analyticsManager.SendAnalyticsSaveMeAd();

        // CancelInvoke stops every pending Invoke on saveMeValues, so nothing it scheduled fires
        // after the revive.
        saveMeValues.CancelInvoke();
        saveMeManager.invokeOnce = false;
        swish.Play();
        moveObstacle1.saveMeMove();
        moveObstacle2.saveMeMove();

        helperArrow.enabled = true;
        helperKeys.enabled = true;
        helperKeyAnim.enabled = true;
        obstacleReset.Reset();

        lives.enabled = true;
        livesBG.SetActive(true);

        LaserManager.saveMeActive = false;
        SlowmotionManager.slowMotionActive = true;
        anim_player.enabled = true;
        sprite_player.enabled = true;
        anim_watch.enabled = true;
        sprite_watch.enabled = true;
        watchcolor.enabled = true;
        LivesManager.playerLives = saveMeLives;
        StartCoroutine(saveMeRespawn());

        audioMix.SetFloat("musicVol", 0f);

    }

    /// <summary>
    /// Orb revive. If the stored Orbs balance covers orbsNeeded.orbsNeeded, it charges that price,
    /// bumps the objective and lifetime counters, reprices the next revive and restores the player
    /// as watchAdSaveMe does. Otherwise it swaps the save-me screen for the not-enough-orbs panel
    /// and changes nothing else.
    /// </summary>
    public void saveMeUsed()
    {
        if (PlayerPrefs.GetInt("Orbs") >= orbsNeeded.orbsNeeded)
        {
            saveMeValues.CancelInvoke();
            PlayerPrefs.SetInt("objectivesaveme", PlayerPrefs.GetInt("objectivesaveme")+1);
            audioMix.SetFloat("musicVol", 0f);
            objSaveMe++;
            saveMeManager.invokeOnce = false;
            swish.Play();
            moveObstacle1.saveMeMove();
            moveObstacle2.saveMeMove();

            helperArrow.enabled = true;
            helperKeys.enabled = true;
            helperKeyAnim.enabled = true;
            obstacleReset.Reset();

            lives.enabled = true;
            livesBG.SetActive(true);

            // The current price is charged before the repricing below, so this revive pays the old
            // value.
            PlayerPrefs.SetInt("Orbs", PlayerPrefs.GetInt("Orbs") - orbsNeeded.orbsNeeded);
            PlayerPrefs.SetInt("orbsSpent", PlayerPrefs.GetInt("orbsSpent") + orbsNeeded.orbsNeeded);
            PlayerPrefs.SetInt("totalSaveMe", PlayerPrefs.GetInt("totalSaveMe") + 1);

            analyticsManager.SendAnalyticsSaveMe();

            // Doubles the base price on each use, then offsets it by owned save-mes (savemeOwned).
            // For example, base 2 becomes 4, and with 1 owned the next price is 4 - 1 = 3. With 5
            // owned the base 4 fits, so the price drops to 1 if the current price is also at most
            // 5 and stays unchanged otherwise.
            orbsNeeded.orbsNeededFake1 = orbsNeeded.orbsNeededFake1 * 2;

            if (orbsNeeded.orbsNeededFake1 <= PlayerPrefs.GetInt("savemeOwned"))
            {
                if (orbsNeeded.orbsNeeded <= PlayerPrefs.GetInt("savemeOwned"))
                {
                    orbsNeeded.orbsNeeded = 1;
                }
            }
            else
            {
                orbsNeeded.orbsNeeded = orbsNeeded.orbsNeededFake1 - PlayerPrefs.GetInt("savemeOwned");
            }

            LaserManager.saveMeActive = false;
            SlowmotionManager.slowMotionActive = true;
            anim_player.enabled = true;
            sprite_player.enabled = true;
            anim_watch.enabled = true;
            sprite_watch.enabled = true;
            watchcolor.enabled = true;
            LivesManager.playerLives = saveMeLives;
            StartCoroutine(saveMeRespawn());
        }
        else
        {
            notEnoughOrbs.SetActive(true);
            saveMeScreen.SetActive(false);

        }




    }

    /// <summary>
    /// Forces blue like bluePressed, but skips the already-blue check and the objColorSwitch count,
    /// and also blinks the blue cross.
    /// </summary>
    public void IntroSwitchToBlue ()
    {
        StartCoroutine(BlueCrossBlink());
        colorSwitch.Play();
        setValueForColor(blue);
        watchcolorCheck = 1;
        StartCoroutine(playerFlashColor());
        blueAngle.color = blue;
        greenAngle.color = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.1f);
        redAngle.color = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.1f);
        yellowAngle.color = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.1f);
    }

    private void FootStepsSound()
    {
        // Random.Range with int arguments excludes the upper bound, so this picks 1 to 7 with
        // equal odds and each value plays one clip.
        randomFootstep = UnityEngine.Random.Range(1, 8);
        if (randomFootstep == 1)
        {
            footstep1.Play();
        }
        else if (randomFootstep == 2)
        {
            footstep2.Play();
        }
        else if (randomFootstep == 3)
        {
            footstep3.Play();
        }
        else if (randomFootstep == 4)
        {
            footstep4.Play();
        }
        else if (randomFootstep == 5)
        {
            footstep5.Play();
        }
        else if (randomFootstep == 6)
        {
            footstep6.Play();
        }
        else if (randomFootstep == 7)
        {
            footstep7.Play();
        }
    }

    /// <summary>
    /// Counts a roll, then picks rolling1 or rolling2 with equal odds, since Range(1, 3) yields 1
    /// or 2.
    /// </summary>
    private void RollingSound()
    {
        objRoll++;
        randomRolling = UnityEngine.Random.Range(1, 3);
        if (randomRolling == 1)
        {
            rolling1.Play();
        }
        else if (randomRolling == 2)
        {
            rolling2.Play();
        }
    }

    private void JumpingSound()
    {
        jumping.Play();
    }

    private void LandingSound()
    {
        // objJump is counted here, on landing, not in JumpingSound.
        objJump++;
        landing.Play();
    }

    /// <summary>
    /// Steps the blue cross alpha from 0.6 to 0.7 to 0.15 over 0.1 s, leaving it faint; the other
    /// three blink coroutines follow the same pattern in their own color.
    /// </summary>
    IEnumerator BlueCrossBlink()
    {
        blueCross.color = crossblue;
        yield return new WaitForSeconds(0.05f);
        blueCross.color = new Color((85f / 255f), (160f / 255f), (223f / 255f), 0.7f);
        yield return new WaitForSeconds(0.05f);
        blueCross.color = new Color((85f / 255f), (160f / 255f), (223f / 255f), 0.15f);
    }

    IEnumerator GreenCrossBlink()
    {
        greenCross.color = crossgreen;
        yield return new WaitForSeconds(0.05f);
        greenCross.color = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.7f);
        yield return new WaitForSeconds(0.05f);
        greenCross.color = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.15f);
    }

    IEnumerator RedCrossBlink()
    {
        redCross.color = crossred;
        yield return new WaitForSeconds(0.05f);
        redCross.color = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.7f);
        yield return new WaitForSeconds(0.05f);
        redCross.color = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.15f);
    }

    IEnumerator YellowCrossBlink()
    {
        yellowCross.color = crossyellow;
        yield return new WaitForSeconds(0.05f);
        yellowCross.color = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.7f);
        yield return new WaitForSeconds(0.05f);
        yellowCross.color = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.15f);
    }

    public void bluePressed()
    {
        // Acts only when the color actually changes, so repeat presses add no objColorSwitch count
        // and replay no sound or flash. The active color's indicator gets full alpha and the
        // others 0.1.
        if (watchcolorCheck != 1)
        {
            objColorSwitch++;
            colorSwitch.Play();
            setValueForColor(blue);

            watchcolorCheck = 1;


            StartCoroutine(playerFlashColor());


            //indicator colors
            blueAngle.color = blue;
            greenAngle.color = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.1f);
            redAngle.color = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.1f);
            yellowAngle.color = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.1f);
        }
    }

    public void greenPressed()
    {
        if (watchcolorCheck != 2)
        {
            objColorSwitch++;
            colorSwitch.Play();
            setValueForColor(green);

            watchcolorCheck = 2;

            StartCoroutine(playerFlashColor());



            //indciator 
            blueAngle.color = new Color((85f / 255f), (160f / 255f), (223f / 255f), 0.1f);
            greenAngle.color = green;
            redAngle.color = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.1f);
            yellowAngle.color = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.1f);



        }
    }

    public void redPressed()
    {
        if (watchcolorCheck != 3)
        {
            objColorSwitch++;
            colorSwitch.Play();
            setValueForColor(red);
            watchcolorCheck = 3;

            StartCoroutine(playerFlashColor());



            //indciator 
            blueAngle.color = new Color((85f / 255f), (160f / 255f), (223f / 255f), 0.1f);
            greenAngle.color = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.1f);
            redAngle.color = red;
            yellowAngle.color = new Color((255f / 255f), (255f / 255f), (96f / 255f), 0.1f);



        }
    }

    public void yellowPressed()
    {
        if (watchcolorCheck != 4)
        {
            colorSwitch.Play();
            objColorSwitch++; 
            setValueForColor(yellow);
            watchcolorCheck = 4;

            StartCoroutine(playerFlashColor());



            //indciator 
            blueAngle.color = new Color((85f / 255f), (160f / 255f), (223f / 255f), 0.1f);
            greenAngle.color = new Color((79f / 255f), (210f / 255f), (107f / 255f), 0.1f);
            redAngle.color = new Color((242f / 255f), (85f / 255f), (85f / 255f), 0.1f);
            // Opaque pure yellow, not the yellow field's tint.
            yellowAngle.color = new Color32(255, 255, 0, 255);

        }
    }

    void resetSwipe()
    {
        setValueForAnimation(0);
    }

    /// <summary>
    /// Tints the sprite with playerColor: a strong 0.9 flash for 0.02 s, off for 0.05 s, then a
    /// faint 0.2 flash for 0.05 s. Each color method sets playerColor through setValueForColor
    /// before starting this.
    /// </summary>
    IEnumerator playerFlashColor()
    {
        sprite_player.material.SetColor("_FlashColor", playerColor);
        sprite_player.material.SetFloat("_FlashAmount", 0.9f);

        yield return new WaitForSeconds(0.02f);

        sprite_player.material.SetFloat("_FlashAmount", 0f);

        yield return new WaitForSeconds(0.05f);

        sprite_player.material.SetColor("_FlashColor", playerColor);
        sprite_player.material.SetFloat("_FlashAmount", 0.2f);

        yield return new WaitForSeconds(0.05f);

        sprite_player.material.SetFloat("_FlashAmount", 0f);
    }

    public void getValueFromMovement(int theValue)
    {
        MovementCheck = theValue;
    }

    /// <summary>
    /// Keeps the player and watch animators in the same animation_state. Swipes set 1 to 3; a touch
    /// ending and resetSwipe set 0.
    /// </summary>
    void setValueForAnimation(int iValue)
    {
        anim_player.SetInteger("animation_state", iValue);
        anim_watch.SetInteger("animation_state", iValue);
    }

    /// <summary>
    /// Static, so it can be called without an instance. It dereferences watchcolor and trailcolor,
    /// which stay null until a PlayerManager Start has run.
    /// </summary>
    public static void setValueForColor(Color cColor)
    {
        playerColor = cColor;
        watchcolor.color = cColor;
        trailcolor.startColor = cColor;
    }

    public void callObjSetToCall()
    {
        objSetToCall = PlayerPrefs.GetInt("objSet");
    }

    /// <summary>
    /// Invoked 0.7 s after a slow-motion toggle to allow toggling again.
    /// </summary>
    void useSlowmotionDelay()
    {
        slowmoDelay = false;
    }

    /// <summary>
    /// Forwards to the objective set picked by index; values outside 1 to 20 do nothing.
    /// UpdateTouch calls it on every frame with touches, so the chosen set's oneSecondDelay is
    /// called repeatedly.
    /// </summary>
    void sendToObjectivesStatus(int iValue)
    {
        switch (iValue)
        {
            case 1:
                {
                    oSet1.oneSecondDelay();
                    break;
                }
            case 2:
                {
                    oSet2.oneSecondDelay();
                    break;
                }
            case 3:
                {
                    oSet3.oneSecondDelay();
                    break;
                }
            case 4:
                {
                    oSet4.oneSecondDelay();
                    break;
                }
            case 5:
                {
                    oSet5.oneSecondDelay();
                    break;
                }
            case 6:
                {
                    oSet6.oneSecondDelay();
                    break;
                }
            case 7:
                {
                    oSet7.oneSecondDelay();
                    break;
                }
            case 8:
                {
                    oSet8.oneSecondDelay();
                    break;
                }
            case 9:
                {
                    oSet9.oneSecondDelay();
                    break;
                }
            case 10:
                {
                    oSet10.oneSecondDelay();
                    break;
                }
            case 11:
                {
                    oSet11.oneSecondDelay();
                    break;
                }
            case 12:
                {
                    oSet12.oneSecondDelay();
                    break;
                }
            case 13:
                {
                    oSet13.oneSecondDelay();
                    break;
                }
            case 14:
                {
                    oSet14.oneSecondDelay();
                    break;
                }
            case 15:
                {
                    oSet15.oneSecondDelay();
                    break;
                }
            case 16:
                {
                    oSet16.oneSecondDelay();
                    break;
                }
            case 17:
                {
                    oSet17.oneSecondDelay();
                    break;
                }
            case 18:
                {
                    oSet18.oneSecondDelay();
                    break;
                }
            case 19:
                {
                    oSet19.oneSecondDelay();
                    break;
                }
            case 20:
                {
                    oSet20.oneSecondDelay();
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Handles each active touch in turn. First comes the slow-motion double tap. Once the intro is
    /// done and a life remains, it then handles color taps or slides, only while touchCross is
    /// active, and swipes in the right area, whether or not touchCross is active.
    /// </summary>
    void UpdateTouch()
    {
        sendToObjectivesStatus(objSetToCall);

        foreach (Touch touch in Input.touches)
        {
            //slowmotion
            if (SlowmotionManager.slowmotionBought == true && SlowmotionManager.slowMotionActive && slowmotionManager.slowmotionMeter > 0)
            {
                // A double tap at x ≥ dir7 turns slow motion on when slowmoUsed is false and off
                // when it is true; both paths start the 0.7 s lockout.
                if (!slowmoDelay && touch.tapCount == 2 && touch.position.x >= dir7 && slowmoUsed == false)
                {
                    slowmotionManager.useSlowMotion();
                    slowmoDelay = true;
                    Invoke("useSlowmotionDelay", 0.7f);
                }
                else
                {
                    if (!slowmoDelay && touch.tapCount == 2 && touch.position.x >= dir7 && slowmoUsed)
                    {
                        slowmotionManager.turnOffSlowMotion();
                        slowmoDelay = true;
                        Invoke("useSlowmotionDelay", 0.7f);
                    }
                }
            }
           

            if (MenuManager.introComplete == true && LivesManager.playerLives >= 1) {
                if (touchCross.activeSelf == true) {

                
                    // Moved and Began are both checked, so sliding a finger into a zone switches
                    // color just as tapping does. The y bounds are exclusive, so y exactly on dir2
                    // selects nothing. At x exactly dir3 the left column wins through the else-if
                    // order. The blink restarts on every matching frame even when the color does
                    // not change.
                    if (touch.phase == TouchPhase.Moved && touch.position.y > dir1 && touch.position.y < dir2 && touch.position.x <= dir3) {
                        bluePressed();
                        StartCoroutine(BlueCrossBlink());
                    }
                    else if (touch.phase == TouchPhase.Moved && touch.position.y > dir2 && touch.position.y < dir4 && touch.position.x <= dir3) {
                        greenPressed();
                        StartCoroutine(GreenCrossBlink());
                    }
                    else if (touch.phase == TouchPhase.Moved && touch.position.y > dir1 && touch.position.y < dir2 && touch.position.x >= dir3 && touch.position.x <= dir6) {
                        redPressed();
                        StartCoroutine(RedCrossBlink());
                    }
                    else if (touch.phase == TouchPhase.Moved && touch.position.y > dir2 && touch.position.y < dir4 && touch.position.x >= dir3 && touch.position.x <= dir6) {
                        yellowPressed();
                        StartCoroutine(YellowCrossBlink());
                    }



                    if (touch.phase == TouchPhase.Began && touch.position.y > dir1 && touch.position.y < dir2 && touch.position.x <= dir3) {
                        bluePressed();
                        StartCoroutine(BlueCrossBlink());
                    }
                    else if (touch.phase == TouchPhase.Began && touch.position.y > dir2 && touch.position.y < dir4 && touch.position.x <= dir3) {
                        greenPressed();
                        StartCoroutine(GreenCrossBlink());
                    }
                    else if (touch.phase == TouchPhase.Began && touch.position.y > dir1 && touch.position.y < dir2 && touch.position.x >= dir3 && touch.position.x <= dir6) {
                        redPressed();
                        StartCoroutine(RedCrossBlink());
                    }
                    else if (touch.phase == TouchPhase.Began && touch.position.y > dir2 && touch.position.y < dir4 && touch.position.x >= dir3 && touch.position.x <= dir6) {
                        yellowPressed();
                        StartCoroutine(YellowCrossBlink());
                    }

                }
                    // Began in the right area records the swipe start. Swipes need x ≥ dir7 while
                    // color zones end at dir6, so the two controls use separate screen areas.
                    if (touch.phase == TouchPhase.Began && touch.position.x >= dir7)
                    {
                        initialTouch = touch;
                    }
                    else if (touch.phase == TouchPhase.Moved && hasSwiped == false && touch.fingerId <= 1 && touch.position.x >= dir7)
                    {

                        // Deltas are start minus current, so rightward or upward movement gives
                        // negative values. With Unity's bottom-left origin, a move from (1100,
                        // 300) to (1100, 320) gives deltaY = -20 and distance 20. It is vertical,
                        // so it sets state 1. Only fingerId 0 or 1 reach here.
                        float deltaX = initialTouch.position.x - touch.position.x;
                        float deltaY = initialTouch.position.y - touch.position.y;
                        distance = Mathf.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
                        bool swipedSideways = Mathf.Abs(deltaX) > Mathf.Abs(deltaY);


                        // Needs more than 5 pixels of travel. A downward swipe sets 2 and a
                        // rightward one 3. A leftward swipe sets no state but still sets
                        // hasSwiped, so that touch yields nothing further.
                        if (distance > 5 && LivesManager.playerLives != 0 && initialTouch.position.x >= dir7)
                        {

                            if (swipedSideways && deltaX > 0)
                            {
                            }
                            else if (swipedSideways && deltaX <= 0)
                            {
                                setValueForAnimation(3);
                            }
                            else if (!swipedSideways && deltaY > 0)
                            {
                                setValueForAnimation(2);

                            }
                            else if (!swipedSideways && deltaY <= 0)
                            {
                                setValueForAnimation(1);

                            }
                            hasSwiped = true;
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        // Any ending touch clears the swipe state and returns both animators to 0,
                        // including a second finger lifting during another finger's swipe.
                        initialTouch = new Touch();
                        hasSwiped = false;
                        distance = 0;
                        setValueForAnimation(0);
                    }
                }
            }
        }

    void lateCallPlayAgain()
    {
        sprite_player.enabled = false;
        sprite_watch.enabled = false;
        watchcolor.enabled = false;
        trailcolor.enableEmission = false;
        anim_player.enabled = false;
        anim_watch.enabled = false;
    }

    public void callPlayAgain()
    {
        // The hide runs 0.01 s later through Invoke, not immediately.
        Invoke("lateCallPlayAgain", 0.01f);
    }

    public void updateSpeed()
    {
        // Run animation speed and action sound pitch follow ln(gameSpeed + runLogSpeed). With
        // gameSpeed 1 and the 1.6 offset, ln 2.6 ≈ 0.96; gameSpeed 3 gives ln 4.6 ≈ 1.53, so the
        // rise slows as speed grows. Footstep and landing pitches are left as they are.
        float multiplier = Mathf.Log(SpeedManager.gameSpeed + runLogSpeed);

        anim_player.SetFloat("runMultiplier", multiplier);
        anim_watch.SetFloat("runMultiplier", multiplier);
        rolling1.pitch = multiplier;
        rolling2.pitch = multiplier;
        jumping.pitch = multiplier;
    }

    /// <summary>
    /// Shows end-game stats and disables the collider only when no save-me offer is active. In both
    /// cases the player and watch are hidden, so during a save-me offer the collider stays enabled
    /// until a revive restores the visuals.
    /// </summary>
    public void callDeathFunction()
    {
        if (LaserManager.saveMeActive == false)
        {
            endGame_stats.gameObject.SetActive(true);
            endGameAnimator.Play("endGameChallenger");
            collider_player.enabled = false;
        }


        anim_player.enabled = false;
        sprite_player.enabled = false;
        anim_watch.enabled = false;
        sprite_watch.enabled = false;
        watchcolor.enabled = false;
    }

    // Update is called once per frame
    void Update() {
        // UpdateTouch, and with it the objective forwarding, runs only on frames with at least one
        // touch.
        if (Input.touchCount > 0) {
            UpdateTouch();
        }
    }
}
