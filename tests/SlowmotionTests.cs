/*
 * These tests check slow motion, which a double tap (tap count 2) at x 900 toggles. While it is
 * on, the game speed is divided by 3.5, the obstacle speed rises, the audio switches snapshot, and
 * the meter glow, light and particles show. A second double tap undoes all of this. The second
 * test drains the meter and checks when slow motion ends and that an early double tap is ignored.
 */
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SlowmotionTests : SceneTest {

    [Fact]
    public void aDoubleTapTurnsSlowMotionOnAndASecondOneLaterTurnsItOff()
    {
        PlayerManager player = startRun("pref slowmotionOwned 3");
        SlowmotionManager slowmotion = Scene.one<SlowmotionManager>();
        run("set ObstacleManager.obstacleSpeed 6", "touch Began 900 300 2", "frames 1");
        // 0.5 / 3.5 ≈ 0.1429, the obstacle speed goes from 6 to 9, and the meter reads 99 after
        // one frame.
        Assert.Equal(0.5f / 3.5f, SpeedManager.gameSpeed, 5);
        Assert.Equal(9f, ObstacleManager.obstacleSpeed);
        Assert.Equal(3.5f, SpeedManager.slowmotionDivider);
        Assert.Same(slowmotion.slowmotionSnapshot, AudioMixerSnapshot.current);
        Assert.Equal(8f, slowmotion.watchLight.intensity);
        Assert.True(slowmotion.slowmotionBeginSFX.isPlaying);
        Assert.True(slowmotion.slowmotionMeterGlow.activeSelf);
        Assert.Equal(99, slowmotion.slowmotionMeter);
        // In slow motion the run multiplier is ln(0.1429 + 1.3), with 1.3 here in place of the 1.6
        // used at normal speed.
        Assert.Equal(Mathf.Log(0.5f / 3.5f + 1.3f), find("Player").GetComponent<Animator>().floats["runMultiplier"]);
        // 43 frames later the shadows are at strength 3, and disableMe hides the initiate effect.
        run("frames 43", "send slowmotionInitiate disableMe");
        Assert.Equal(3f, slowmotion.shadowsEffect.shadowStrength);
        Assert.False(slowmotion.slowmotionInitiate.activeSelf);
        ParticleSystem particle = find("SlowmotionParticle").GetComponent<ParticleSystem>();
        Assert.True(particle.enableEmission);
        Assert.Equal(Scene.one<SlowmotionParticle>().parentColor.color, particle.startColor);

        // The second double tap restores speed 0.5, obstacle speed 6, divider 1, the normal
        // snapshot and shadow strength 10. The particle stops one frame later.
        run("touch Began 900 300 2", "frames 1");
        Assert.Equal(0.5f, SpeedManager.gameSpeed);
        Assert.Equal(6f, ObstacleManager.obstacleSpeed);
        Assert.Equal(1f, SpeedManager.slowmotionDivider);
        Assert.Same(slowmotion.normalSnapshot, AudioMixerSnapshot.current);
        Assert.Equal(10f, slowmotion.shadowsEffect.shadowStrength);
        Assert.False(player.slowmoUsed);
        run("frames 1");
        Assert.False(particle.enableEmission);
    }

    [Fact]
    public void theMeterTurnsSlowMotionOffTheTickAfterZeroAndADoubleTapWithinTheDelayIsIgnored()
    {
        PlayerManager player = startRun("pref slowmotionOwned 1");
        SlowmotionManager slowmotion = Scene.one<SlowmotionManager>();
        // The second double tap, 30 frames after the first, is ignored, so slow motion stays on.
        run("touch Began 900 300 2", "frames 30", "touch Began 900 300 2", "frames 1");
        Assert.True(player.slowmoUsed);
        // From a meter of 1, twelve frames reach 0 while slow motion is still on and the glow
        // animator runs. Twelve more frames turn it off.
        run("set SlowmotionManager.slowmotionMeter 1", "frames 12");
        Assert.Equal(0, slowmotion.slowmotionMeter);
        Assert.True(player.slowmoUsed);
        Assert.True(slowmotion.slowmotionMeterGlowAnimator.enabled);
        run("frames 12");
        Assert.False(player.slowmoUsed);
    }
}
