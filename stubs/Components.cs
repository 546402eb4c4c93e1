// Stand-in for the engine's built-in components and assets that the scripts set: SpriteRenderer,
// Material, Sprite, Animator, Light, ParticleSystem, AudioSource, Camera and the 2D colliders.
// Nothing is drawn, animated or played: each keeps the values written to it so they can be read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        Material shared;

        public Color color = Color.white;
        public Sprite sprite;

        /// <summary>One material, shared with the renderers cloned from this one.</summary>
        public Material material
        {
            // Here material and sharedMaterial are one object, created on first read under the
            // renderer's name; in Unity, reading material gives the renderer its own copy.
            get { return shared ?? (shared = new Material { name = name }); }
            set { shared = value; }
        }

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string state;
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public float range = 10f;
    }

    public class ParticleSystem : Component
    {
        public class Module
        {
            public bool enabled;
        }

        public bool enableEmission = true;
        public Color startColor = Color.white;
        public Module sizeOverLifetime = new Module();
        public Module velocityOverLifetime = new Module();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float pitch = 1f;
        public float volume = 1f;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }
}
