/*
 * Runs the slowmotion power. useSlowMotion saves the shared speeds and then slows them. It also
 * swaps the audio, light, particle and shadow effects, and starts a drain of the meter that
 * repeats every 0.2 seconds. depleteSlowmotion counts the meter down and refreshes the slider and
 * text. Once the meter sits at 0 it calls turnOffSlowMotion, which puts back the saved speeds and
 * effects and cancels the drain. Other components read the static SpeedManager, ObstacleManager
 * and PlayerManager values written here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using MorePPEffects;
using UnityEngine.Audio;

public class SlowmotionManager : MonoBehaviour {

    public PlayerManager playerManager;

    /// <summary>
    /// TutorialManager sets this from the slowmotionOwned preference once the tutorial is complete.
    /// </summary>
    public static bool slowmotionBought;
    public static bool slowMotionActive;

    /// <summary>
    /// Holds the starting charge set in the inspector. Start copies it into slowmotionMeterMax, so
    /// its value when play begins becomes the maximum.
    /// </summary>
    public int slowmotionMeter;
    public int slowmotionMeterMax;
    public Text slowmotionMeterText;
    public Slider slowmotionMeterSlider;

    public Camera mainCamera;
    public Animator cameraAnimator;
    public GameObject slowmotionInitiate;

    public Light watchLight;
    public ParticleSystem watchLightParticle;

    public Shadows2D shadowsEffect;

    public GameObject slowmotionMeterGlow;
    public Animator slowmotionMeterGlowAnimator;

    public AudioSource slowmotionBeginSFX;
    public AudioSource slowmotionEndSFX;
    public AudioSource rainSFX;
    public AudioSource successSFX;
    public AudioMixer slowmotionAudioMixer;
    public AudioMixerSnapshot slowmotionSnapshot;
    public AudioMixerSnapshot normalSnapshot;

    public Animator slowmotionWhiteAnim;


    // Use this for initialization
    void Start () {
        slowMotionActive = false;

        slowmotionMeterMax = slowmotionMeter;
        slowmotionMeterSlider.maxValue = slowmotionMeter;
        slowmotionMeterSlider.value = slowmotionMeter;
        slowmotionMeterText.text = slowmotionMeter.ToString() + "/" + slowmotionMeterMax;
    }

    /// <summary>
    /// These are captured at the start of useSlowMotion and written back by turnOffSlowMotion. Any
    /// change to the shared speeds made during slowmotion is lost on exit.
    /// </summary>
    private float originalGameSpeed;
    private float originalObstacleSpeed;

    /// <summary>
    /// InvokeRepeating calls this every 0.2 seconds. The meter loses one point per tick, and the
    /// turn-off happens on the first tick that finds it at 0. A meter of 100 therefore lasts 100
    /// ticks plus one, about 20.2 seconds.
    /// </summary>
    private void depleteSlowmotion()
    {
        if(slowmotionMeter < 50)
        {
            slowmotionMeterGlowAnimator.enabled = true;
        }
        else
        {
            slowmotionMeterGlowAnimator.enabled = false;
        }

        //deplete slowmotionMeter by 1 every 0.2 until it reaches 0
        if (slowmotionMeter > 0)
        {
            slowmotionMeter--;
        }
        //to prevent slowmotionMeter from reaching below 0
        else if (slowmotionMeter == 1)
        {
            slowmotionMeter = 0;
        }

        //if slowmotionMeter reaches 0, turn off slowmotion
        else if (slowmotionMeter == 0)
        {
            turnOffSlowMotion();
        }

        //Update the Slider and Text
        slowmotionMeterSlider.value = slowmotionMeter;
        slowmotionMeterText.text = slowmotionMeter.ToString() + "/" + slowmotionMeterMax;
    }

    /// <summary>
    /// Steps the shadow effect down seven times, 0.1 seconds apart, for totals of 7 off
    /// shadowStrength and 26.25 off offsetStrength. Starting from the 10 and 30 that
    /// turnOffSlowMotion restores, it ends at 3 and 3.75.
    /// </summary>
    IEnumerator initateEffect()
    {
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
        yield return new WaitForSeconds(0.1f);
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
        yield return new WaitForSeconds(0.1f);
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
        yield return new WaitForSeconds(0.1f);
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
        yield return new WaitForSeconds(0.1f);
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
        yield return new WaitForSeconds(0.1f);
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
        yield return new WaitForSeconds(0.1f);
        shadowsEffect.shadowStrength -= 1;
        shadowsEffect.offsetStrength -= 3.75f;
    }

    public void useSlowMotion()
    {
        
        // These must be read before the division below, because turnOffSlowMotion restores exactly
        // these values.
        originalGameSpeed = SpeedManager.gameSpeed;
        originalObstacleSpeed = ObstacleManager.obstacleSpeed;

        var size = watchLightParticle.sizeOverLifetime;
        var velocity = watchLightParticle.velocityOverLifetime;
        size.enabled = false;
        velocity.enabled = true;

        successSFX.pitch = 0.7f;
        rainSFX.volume = 0.15f;
        rainSFX.pitch = 0.5f;

        slowmotionSnapshot.TransitionTo(0.5f);
        slowmotionBeginSFX.Play();

        slowmotionMeterGlow.SetActive(true);

        watchLight.intensity = 8;
        watchLight.range = 8f;

        playerManager.slowmoUsed = true;
        PlayerManager.slowmoUsedStatic = true;

        // Dividing the game speed and setting the divider to the same 3.5 keeps SpeedManager's
        // score bands aligned. For example, a speed of 0.7 becomes 0.2, which still falls between
        // 0.6/3.5 and 0.7/3.5 and scores 3.
        SpeedManager.gameSpeed /= 3.5f;
        ObstacleManager.obstacleSpeed *= 1.5f;

        SpeedManager.slowmotionDivider = 3.5f;

        playerManager.runLogSpeed = 1.3f;
        

        // Starts the meter drain at once and then every 0.2 seconds. Only the CancelInvoke in
        // turnOffSlowMotion stops it.
        InvokeRepeating("depleteSlowmotion", 0f, 0.2f);
        cameraAnimator.enabled = true;
        slowmotionInitiate.SetActive(true);

        slowmotionWhiteAnim.Play("preSlow");

        shadowsEffect.enabled = true;

        playerManager.updateSpeed();
        StartCoroutine(initateEffect());
    }

    public void turnOffSlowMotion()
    {
        var size = watchLightParticle.sizeOverLifetime;
        var velocity = watchLightParticle.velocityOverLifetime;
        size.enabled = true;
        velocity.enabled = false;

        successSFX.pitch = 1f;
        rainSFX.volume = 0.015f;
        rainSFX.pitch = 1f;

        normalSnapshot.TransitionTo(0.1f);
        slowmotionEndSFX.Play();

        slowmotionMeterGlow.SetActive(false);

        watchLight.intensity = 3;
        watchLight.range = 3f;

        playerManager.slowmoUsed = false;
        PlayerManager.slowmoUsedStatic = false;

        // Restores the values saved by useSlowMotion instead of multiplying back, so the two
        // methods must run in that order.
        SpeedManager.gameSpeed = originalGameSpeed;
        ObstacleManager.obstacleSpeed = originalObstacleSpeed;

        SpeedManager.slowmotionDivider = 1f;

        playerManager.runLogSpeed = 1.6f;
        
        slowmotionInitiate.SetActive(true);

        slowmotionWhiteAnim.Play("preSlow");

        // Cancels every Invoke on this component, which ends the depleteSlowmotion repeat.
        CancelInvoke();
        cameraAnimator.enabled = false;

        shadowsEffect.enabled = false;
        // Puts the shadow values back to the starting point that initateEffect steps down from on
        // the next use.
        shadowsEffect.shadowStrength = 10f;
        shadowsEffect.offsetStrength = 30f;


        playerManager.updateSpeed();

    }

}
