// Stand-ins for the engine's packages that the scripts use: UI (Text, Image, Slider), the audio
// mixer, Analytics (keeps the events sent), the camera image effects (renderers, not rebuilt:
// they hold the values set) and the ad, billing, scene and social namespaces, which the scripts
// only import (those services are not rebuilt).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue = 1f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }

    public class AudioMixerSnapshot : Object
    {
        /// <summary>Host side: the snapshot transitioned to last.</summary>
        public static AudioMixerSnapshot current;

        public void TransitionTo(float timeToReach)
        {
            current = this;
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Host side: the events sent, in order.</summary>
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> sent = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            sent.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILeaderboard
    {
    }
}

namespace MorePPEffects
{
    public class Shadows2D : UnityEngine.Behaviour
    {
        public float shadowStrength = 10f;
        public float offsetStrength = 30f;
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : UnityEngine.Behaviour
    {
        public float blurAmount;
    }
}

public class GlitchEffect : UnityEngine.Behaviour
{
    public float intensity;
}
