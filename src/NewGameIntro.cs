/*
 * Runs the intro that comes before each run and then hands control to the game. Its no-argument
 * methods, apart from CameraMoveFunction, are not called from inside this class and are entry
 * points for other code or engine callbacks. They play sounds, shake or bob the camera, and start
 * the head-start speed ramp. StartGame reads upgrade levels from PlayerPrefs into lives, the
 * slow-motion meter, flawless bonuses and the head-start score, reveals the player and HUD, and
 * then deactivates this GameObject. Most shared state is static fields on SpeedManager,
 * ConsumablesManager, ScoreManager and LivesManager. headStartInitiate and LandingWeight only act
 * on a head start if they run before StartGame clears headStartActive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class NewGameIntro : MonoBehaviour
{
    /// <summary>
    /// Cached from the Main Camera in Start, so CameraMove must not run before Start.
    /// </summary>
    Transform cameraMove;

    /// <summary>
    /// Turned off for all eight steps of CameraMoveFunction and turned back on only after its last
    /// wait.
    /// </summary>
    CameraShake CSscript;

    /// <summary>
    /// The Canvas Animator; StartGame enables it for normal runs after the tutorial and disables it
    /// in turbo mode.
    /// </summary>
    Animator scoreAndMultiplierEnter;

    public Transform ElectricityPrefab;

    public Animator dummyAnimator;

    public Material blurMaterial;

    public SpriteRenderer Player;

    public SpriteRenderer Watch;

    public Light watchLight;

    public ParticleSystem watchParticle;

    public GameObject touchCross;

    public GameObject playerScript;

    public Animator playerAnim;

    public Animator watchAnim;



    public SpriteRenderer tIndicator;

    public TutorialProgressIndicator tIndicatorScript;    

    public GameObject exitButton;

    public ConsumablesManager consumableManager;

    /// <summary>
    /// Set true in StartGame and never reset in this class.
    /// </summary>
    public static bool startMusic = false;

    public SlowmotionManager slowmotionManager;

    public ScoreManager scoreManager;

    public GameObject scoreBooster; 

    public GameObject slowmotionMeter;   

    public Animator colorLevel;

    public EndGameCredits endGameCredits;

    public ColorLevelDisplay colorLevelDisplay;

    public GameObject challengerScore;

    public GameObject whiteFlash;

    public Animator whiteFlashAnimator;

    /// <summary>
    /// Holds the last footstep drawn, from 1 to 7.
    /// </summary>
    private int randomFootstep;

    public GameObject livesBG;

    public EndGameStats endGameStats;

    public MenuManager menuManager;

    public PlayerManager playerManager;

    public Purchaser purchaser;

    public AudioSource introJumping;

    public AudioSource introLanding;

    public AudioSource watchStarting;

    public AudioSource blueMusic;

    public AudioSource greenMusic;

    public AudioSource redMusic;

    public AudioSource yellowMusic;

    public AudioSource footstep1;

    public AudioSource footstep2;

    public AudioSource footstep3;

    public AudioSource footstep4;

    public AudioSource footstep5;

    public AudioSource footstep6;

    public AudioSource footstep7;

    public AudioSource music_b;

    public AudioSource crash;

    public AudioSource rev_crash;

    public AudioSource lofi;

    public AudioSource sweep;

    public AudioSource headstartSFX;

    public ObjectivesManager objectivesManager;

    /// <summary>
    /// Becomes true two seconds after a head start begins and is never cleared in this class.
    /// </summary>
    public bool objHeadStart;

    void revCrash()
    {
        // All four colour tracks are set to the same level before the reverse crash plays.
        blueMusic.volume = 0.6f;
        greenMusic.volume = 0.6f;
        redMusic.volume = 0.6f;
        yellowMusic.volume = 0.6f;

        rev_crash.Play();
    }

    void watchStart()
    {
        // Counts runs. StartGame treats a count of exactly 1 as the first game and gives it five
        // lives, so this has to run before StartGame.
        PlayerPrefs.SetInt("Total Games", PlayerPrefs.GetInt("Total Games") + 1);

        watchStarting.Play();

        // Turbo mode always takes the yellow track, even during a head start; otherwise a head
        // start plays green and a plain run plays music_b.
        if (!ConsumablesManager.turboModeActive)
        {
            if (!consumableManager.headStartActive)
            {
                music_b.Play();
            }
            else
            {
                greenMusic.Play();
            }
        }
        else
        {
            yellowMusic.Play();
        }

        crash.Play();

        sweep.Play();
    }

    void FootStepsSound()
    {
        // The integer overload excludes the upper bound, so each of the seven footsteps is equally
        // likely.
        randomFootstep = Random.Range(1, 8);

        if (randomFootstep == 1)
        {
            footstep1.Play();
        }
        if (randomFootstep == 2)
        {
            footstep2.Play();
        }
        if (randomFootstep == 3)
        {
            footstep3.Play();
        }
        if (randomFootstep == 4)
        {
            footstep4.Play();
        }
        if (randomFootstep == 5)
        {
            footstep5.Play();
        }
        if (randomFootstep == 6)
        {
            footstep6.Play();
        }
        if (randomFootstep == 7)
        {
            footstep7.Play();
        }
    }
    
    void headStartInvoke()
    {               
        // Runs every 0.06 s after a head start sets speed to 7. Each tick lowers speed by 0.1 and
        // blur by 0.0119, so about 63 ticks (about 3.8 s) bring speed to 0.7 and blur down by
        // about 0.75.
        // Slow motion puts back the speed that it found when it ends, so the ramp waits for it.
        if (playerManager.slowmoUsed)
        {
            return;
        }

        // Half a step above 0.7, so that float rounding does not take one step more, to 0.6.
        if (SpeedManager.gameSpeed > 0.75f)
        {
            SpeedManager.gameSpeed -= 0.1f;
            // The blur component is looked up by name on every tick.
            GameObject.Find("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().blurAmount -= 0.0119f;
        }
        else
        {
            CancelInvoke("headStartInvoke");
        }
    }

    void objectiveLateHeadStartRegister()
    {
        objHeadStart = true;
    }

    void headStartInitiate()
    {
        // StartGame sets headStartActive false, so this does nothing if called after StartGame.
        if (consumableManager.headStartActive == true)
        {
            headstartSFX.Play();
            whiteFlash.SetActive(true);
            whiteFlashAnimator.Play("preSlow");
            Invoke("objectiveLateHeadStartRegister", 2f);
            // The first tick comes 0.06 s from now, so setting gameSpeed on the next line is still
            // in time.
            InvokeRepeating("headStartInvoke", 0.06f, 0.06f);
            SpeedManager.gameSpeed = 7f;
            GameObject.Find("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
        }
        
    }

    void introJump()
    {
        
        introJumping.Play();

    }

    /// <summary>
    /// Steps up by 0.15 + 0.1 + 0.03 + 0.01 = 0.29, then down by 0.01 + 0.03 + 0.05 + 0.1 = 0.19,
    /// waiting 0.06 s after each step, about 0.48 s in all. The camera ends 0.1 higher than it
    /// started.
    /// </summary>
    IEnumerator CameraMoveFunction()
    {
        CSscript.enabled = false;

        cameraMove.position += new Vector3(0f, 0.15f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position += new Vector3(0f, 0.1f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position += new Vector3(0f, 0.03f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position += new Vector3(0f, 0.01f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position -= new Vector3(0f, 0.01f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position -= new Vector3(0f, 0.03f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position -= new Vector3(0f, 0.05f, 0f);

        yield return new WaitForSeconds(0.06f);

        cameraMove.position -= new Vector3(0f, 0.1f, 0f);

        yield return new WaitForSeconds(0.06f);

        CSscript.enabled = true;
    }

    public void RemoveBlur()
    {
        
    }


    public void Electricity()
    {
        // The clone goes to a fixed world point and is neither parented nor destroyed here.
        Transform ElectricityClone = Instantiate(ElectricityPrefab);
        ElectricityClone.transform.position = new Vector2(-4.20f, -1f);
    }

    public void Glitch()
    {
        // Writes CameraShake's static fields; LandingWeight uses a stronger 0.4 for the same
        // duration.
        CameraShake.shakeAmount = 0.3f;
        CameraShake.shakeDuration = 0.1f; 
    }

    public void slowDownSpeed(float iValue)
    {

        // While a head start is active, headStartInvoke's ramp owns gameSpeed, so outside calls
        // are ignored.
        if (!consumableManager.headStartActive)
        {
            SpeedManager.gameSpeed = iValue;
        }
        

    }

    void pauseButtonEnter()
    {
        exitButton.SetActive(true);
    }

    public void StartGame()
    {
        // Each tier doubles the previous one, from 25/50/100 at level 1 to 200/400/800 at level 4.
        // Any other value, including 0, leaves ColorLevelDisplay's current bonuses as they are.
        if(PlayerPrefs.GetInt("flawlessbonuslevel") == 1)
        {
            colorLevelDisplay.blueFlawlessBonus = 25;
            colorLevelDisplay.greenFlawlessBonus = 50;
            colorLevelDisplay.redFlawlessBonus = 100;
        } else if (PlayerPrefs.GetInt("flawlessbonuslevel") == 2)
        {
            colorLevelDisplay.blueFlawlessBonus = 50;
            colorLevelDisplay.greenFlawlessBonus = 100;
            colorLevelDisplay.redFlawlessBonus = 200;
        } else if (PlayerPrefs.GetInt("flawlessbonuslevel") == 3)
        {
            colorLevelDisplay.blueFlawlessBonus = 100;
            colorLevelDisplay.greenFlawlessBonus = 200;
            colorLevelDisplay.redFlawlessBonus = 400;
        } else if(PlayerPrefs.GetInt("flawlessbonuslevel") == 4)
        {
            colorLevelDisplay.blueFlawlessBonus = 200;
            colorLevelDisplay.greenFlawlessBonus = 400;
            colorLevelDisplay.redFlawlessBonus = 800;
        }
        
        scoreManager.extraMultiplier = PlayerPrefs.GetInt("extramultiplier");

        // The single & evaluates all three checks. The meter is shown only when slow motion is
        // owned, turbo is off and the tutorial is saved.
        if (PlayerPrefs.GetInt("slowmotionOwned") > 0 & !ConsumablesManager.turboModeActive & PlayerPrefs.GetInt("TutorialSaved") == 1)
        {
            SlowmotionManager.slowmotionBought = true;
            slowmotionMeter.SetActive(true);
        }
        else
        {
            SlowmotionManager.slowmotionBought = false;
            slowmotionMeter.SetActive(false);
        }
        
        // Set true whether or not slow motion was bought.
        SlowmotionManager.slowMotionActive = true;
        
        if (!ConsumablesManager.turboModeActive)
        {
            // On the first game (count 1) the player gets 5 lives. After that, extraheartOwned n
            // from 1 to 6 gives n + 1 lives, and 0 or any other value leaves playerLives
            // unchanged. Turbo always gives 1.
            if(PlayerPrefs.GetInt("Total Games") != 1)
            {
                if (PlayerPrefs.GetInt("extraheartOwned") == 1)
                {
                    LivesManager.playerLives = 2;
                }
                else if (PlayerPrefs.GetInt("extraheartOwned") == 2)
                {
                    LivesManager.playerLives = 3;
                }
                else if (PlayerPrefs.GetInt("extraheartOwned") == 3)
                {
                    LivesManager.playerLives = 4;
                }
                else if (PlayerPrefs.GetInt("extraheartOwned") == 4)
                {
                    LivesManager.playerLives = 5;
                }
                else if (PlayerPrefs.GetInt("extraheartOwned") == 5)
                {
                    LivesManager.playerLives = 6;
                }
                else if (PlayerPrefs.GetInt("extraheartOwned") == 6)
                {
                    LivesManager.playerLives = 7;
                }
            }
            else
            {
                LivesManager.playerLives = 5;
            }   
        }
        else
        {
            LivesManager.playerLives = 1;
        }

        // slowmotionOwned 1 to 5 gives a full meter of 50, 75, 100, 150 or 200. This runs even in
        // turbo mode, where the meter is hidden above. Other values leave the manager unchanged.
        if (PlayerPrefs.GetInt("slowmotionOwned") == 1)
        {
            slowmotionManager.slowmotionMeter = 50;
            slowmotionManager.slowmotionMeterMax = 50;
            slowmotionManager.slowmotionMeterSlider.value = 50;
            slowmotionManager.slowmotionMeterSlider.maxValue = 50;
            slowmotionManager.slowmotionMeterText.text = "50/50";
        }
        else if (PlayerPrefs.GetInt("slowmotionOwned") == 2)
        {
            slowmotionManager.slowmotionMeter = 75;
            slowmotionManager.slowmotionMeterMax = 75;
            slowmotionManager.slowmotionMeterSlider.value = 75;
            slowmotionManager.slowmotionMeterSlider.maxValue = 75;
            slowmotionManager.slowmotionMeterText.text = "75/75";
        }
        else if (PlayerPrefs.GetInt("slowmotionOwned") == 3)
        {
            slowmotionManager.slowmotionMeter = 100;
            slowmotionManager.slowmotionMeterMax = 100;
            slowmotionManager.slowmotionMeterSlider.value = 100;
            slowmotionManager.slowmotionMeterSlider.maxValue = 100;
            slowmotionManager.slowmotionMeterText.text = "100/100";
        }
        else if (PlayerPrefs.GetInt("slowmotionOwned") == 4)
        {
            slowmotionManager.slowmotionMeter = 150;
            slowmotionManager.slowmotionMeterMax = 150;
            slowmotionManager.slowmotionMeterSlider.value = 150;
            slowmotionManager.slowmotionMeterSlider.maxValue = 150;
            slowmotionManager.slowmotionMeterText.text = "150/150";
        }
        else if (PlayerPrefs.GetInt("slowmotionOwned") == 5)
        {
            slowmotionManager.slowmotionMeter = 200;
            slowmotionManager.slowmotionMeterMax = 200;
            slowmotionManager.slowmotionMeterSlider.value = 200;
            slowmotionManager.slowmotionMeterSlider.maxValue = 200;
            slowmotionManager.slowmotionMeterText.text = "200/200";
        }

        // With k = scoreBoostLevel + extraMultiplier + 1, the multiplier is 6k + 1 and the score
        // is 25000k. For example, boost 1 and extra 0 give k = 2, so the multiplier is 13 and the
        // score 50000. Clearing headStartActive also ends slowDownSpeed's exemption.
        if (consumableManager.headStartActive & !ConsumablesManager.turboModeActive)
        {
            ScoreManager.scoreMultiplier = ((6 * (scoreManager.scoreBoostLevel + scoreManager.extraMultiplier + 1)) + 1);
            ScoreManager.score = (25000 * (scoreManager.scoreBoostLevel + scoreManager.extraMultiplier + 1));
            ScoreManager.creditsEarnedInRun = 50;
            consumableManager.headStartActive = false;
            GameObject.Find("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
            LaserManager.headStart();
        }


        if (ConsumablesManager.turboModeActive)
        {
            LaserManager.turboMode();
            challengerScore.SetActive(true);
            LaserManager.saveMe = false;
            // objObstaclesOnOff is 0 in turbo mode and 1 otherwise.
            ConsumablesManager.objObstaclesOnOff = 0;
        }
        else
        {
            ConsumablesManager.objObstaclesOnOff = 1;
        }

        ColorLevelDisplay.colorLevelScoreChange = 1;

        startMusic = true;

        if (!ConsumablesManager.turboModeActive && PlayerPrefs.GetInt("TutorialSaved") == 1)
        {
            // The pause button appears 3 s later, only in normal runs after the tutorial.
            Invoke("pauseButtonEnter", 3f);
        }

        playerScript.GetComponent<PlayerManager>().blueAngle.color = new Color(0.333f, 0.627f, 0.874f, 1);
        GameObject.Find("Main Camera").GetComponent<GlitchEffect>().intensity = 2;

        Player.enabled = true;
        Watch.enabled = true;
        watchLight.enabled = true;
        watchParticle.enableEmission = true;
        playerAnim.enabled = true;
        watchAnim.enabled = true;

        PlayerManager.playAgainClicked = false;
        MenuManager.introComplete = true;
        menuManager.callIntroComplete();

        // The HUD is touched only once the tutorial is saved; turbo mode hides lives, score and
        // multiplier.
        if (TutorialManager.tutorialSaved == 1)
        {
            touchCross.SetActive(true);

            if (!ConsumablesManager.turboModeActive)
            {
                GameObject.Find("Lives").GetComponent<Image>().enabled = true;
                livesBG.SetActive(true);
                scoreAndMultiplierEnter.enabled = true;
                ScoreManager.scoreText.enabled = true;
                ScoreManager.multiplierText.enabled = true;
            }
            else
            {
                GameObject.Find("Lives").GetComponent<Image>().enabled = false;
                livesBG.SetActive(false);
                scoreAndMultiplierEnter.enabled = false;
                ScoreManager.scoreText.enabled = false;
                ScoreManager.multiplierText.enabled = false;
            }
        }

        // Deactivating stops any running CameraMoveFunction coroutine, and OnEnable runs again
        // when the object is re-enabled.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // activeoutfit 1 to 5 maps to animator outfit 0 to 4 on both the player and the dummy. Any
        // other value keeps the outfit the animators already have.
        switch (PlayerPrefs.GetInt("activeoutfit")) 
        {
            case 1:
                playerAnim.SetInteger("outfit", 0);
                dummyAnimator.SetInteger("dummyOutfit", 0);
                break; 
            case 2:
                playerAnim.SetInteger("outfit", 1);
                dummyAnimator.SetInteger("dummyOutfit", 1);
                break; 
            case 3:
                playerAnim.SetInteger("outfit", 2);
                dummyAnimator.SetInteger("dummyOutfit", 2);
                break; 
            case 4:
                playerAnim.SetInteger("outfit", 3);
                dummyAnimator.SetInteger("dummyOutfit", 3);
                break; 
            case 5:
                playerAnim.SetInteger("outfit", 4);
                dummyAnimator.SetInteger("dummyOutfit", 4);
                break;
        }
    }

    void showScoreBooster()
    {
        // The && short-circuits, so PlayerPrefs is read only as far as needed.
        if (!ConsumablesManager.turboModeActive && PlayerPrefs.GetInt("TutorialSaved") == 1 && PlayerPrefs.GetInt("scoremultiplierOwned") >= 1)
        {
            scoreBooster.gameObject.SetActive(true);
        }
    }

    public void lateIntroComplete()
    {
        // Only turbo mode sets the flag here; for other runs StartGame sets it.
        if (ConsumablesManager.turboModeActive)
        {
            MenuManager.introComplete = true;
        }
    }


    public void LandingWeight()
    {
        if (ConsumablesManager.turboModeActive)
        {
            // A pitch of 1.125 plays the yellow track 12.5% faster and higher in turbo mode;
            // otherwise it is reset to normal.
            yellowMusic.pitch = 1.125f;
            objectivesManager.challengerMode();
            colorLevel.enabled = true;
            colorLevel.Play("colorLevel_challengerMode");
        }
        else
        {
            yellowMusic.pitch = 1;
        }

        if (consumableManager.headStartActive)
        {
            // A head start enables the Animator but plays no state here, unlike the turbo branch.
            colorLevel.enabled = true;
        }

        introLanding.Play();

        lofi.Play();

        CameraShake.shakeAmount = 0.4f;
        CameraShake.shakeDuration = 0.1f;        
    }

    public void CameraMove()
    {
        StartCoroutine(CameraMoveFunction());        
    }


    void Start()
    {
        

        // The glitch effect and player animation stay off until the intro enables what it needs.
        GameObject.Find("Main Camera").GetComponent<GlitchEffect>().enabled = false;

        playerAnim.enabled = false;

        scoreAndMultiplierEnter = GameObject.Find("Canvas").GetComponent<Animator>();

        CSscript = GameObject.Find("Main Camera").GetComponent<CameraShake>();

        cameraMove = GameObject.Find("Main Camera").GetComponent<Transform>();

        // On a replay the dummy animator starts at once and PlayerManager restarts the run.
        if(PlayerManager.playAgainClicked == true)
        {
            dummyAnimator.enabled = true;
            playerManager.callPlayAgain();
        }
    }
}
