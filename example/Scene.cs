/*
 * Builds the run scene: first a fixed list of named objects with their components, then one object
 * for every other concrete game script, then every still-empty public reference field, filled by
 * name. load clears the asset cache and hands build to Host.Load, which runs it with loading
 * switched on and wakes the active objects afterwards. find and one are public lookups over the
 * loaded objects; Inspector reaches objects through find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The run scene as a saved scene holds it, loaded the way the engine loads one: each object gets
/// its components, its inspector references and its saved active state, then the host wakes the
/// active ones in order. A reference to a script points at the scene's one instance of it; any
/// other reference gets an object or asset of its own, named after the field.
/// </summary>
public static class Scene {

    /// <summary>
    /// A type counts as a game script when it lives in PlayerManager's assembly; that decides which
    /// fields get filled and which references resolve to the shared instance.
    /// </summary>
    static readonly Assembly game = typeof(PlayerManager).Assembly;

    /// <summary>Fields whose object carries another name in the scene.</summary>
    static readonly Dictionary<string, string> renamed = new Dictionary<string, string>
    {
        { "anim_player", "Player" }, { "playerAnim", "Player" }, { "playerScript", "Player" }, { "parentColor", "Player" },
        { "anim_watch", "Watch" }, { "watchAnim", "Watch" }, { "spriteWatch", "Watch" },
        { "watchParticle", "watchLight" }, { "watchLightParticle", "watchLight" },
        { "mainCamera", "Main Camera" }, { "cameraAnimator", "Main Camera" }, { "shadowsEffect", "Main Camera" },
        { "helperKeys", "Helper Keys" }, { "helperKeyAnim", "Helper Keys" },
        { "helperArrow", "Helper Arrow" }, { "helpArrow", "Helper Arrow" }, { "helpArrowRotation", "Helper Arrow" },
        { "lives", "Lives" }, { "endGame_stats", "EndGameStats" }, { "endGameAnimator", "EndGameStats" },
        { "saveMeObject", "saveMeScreen" }, { "ObstacleTop", "Obstacle Top" }, { "ObstacleCenter", "Obstacle Center" },
        { "ObstacleDown", "Obstacle Down" }, { "slowmotionWhiteAnim", "slowmotionInitiate" },
        { "flashScreenAnimator", "flashScreen" }, { "whiteFlashAnimator", "whiteFlash" },
        { "slowmotionMeterGlowAnimator", "slowmotionMeterGlow" },
    };

    /// <summary>Panels, popups and flashes that the run opens.</summary>
    static readonly string[] startInactive =
    {
        "EndGameStats", "saveMeScreen", "notEnoughOrbs", "NotEnoughCurrency", "touchCross", "exitButton", "scoreBooster",
        "challengerScore", "livesBG", "slowmotionMeterGlow", "whiteFlash", "flashScreen", "slowmotionInitiate",
    };

    /// <summary>
    /// Assets made by reference, keyed by scene name, so fields that resolve to one name share an
    /// asset; load clears the cache so each load makes new ones.
    /// </summary>
    static readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

    public static void load()
    {
        assets.Clear();
        Host.Load(build);
    }

    static void build()
    {
        add("Main Camera", typeof(Camera), typeof(GlitchEffect), typeof(MotionBlur), typeof(CameraShake)).transform.position = new Vector3(0f, 0f, -10f);
        add("Canvas", typeof(Animator));
        add("Score", typeof(Text));
        add("Multiplier", typeof(Text));
        add("Watch", typeof(SpriteRenderer), typeof(Animator));
        add("watchLight", typeof(Light), typeof(ParticleSystem));
        add("Lives", typeof(Image));
        add("Helper Arrow", typeof(SpriteRenderer), typeof(Animator));
        add("Helper Keys", typeof(SpriteRenderer), typeof(Animator));
        add("Obstacle Top", typeof(SpriteRenderer), typeof(ObstacleDestroyer)).transform.position = new Vector3(100f, 2f);
        add("Obstacle Center", typeof(SpriteRenderer), typeof(ObstacleDestroyer)).transform.position = new Vector3(100f, 0f);
        add("Obstacle Down", typeof(SpriteRenderer), typeof(ObstacleDestroyer)).transform.position = new Vector3(100f, -2f);
        add("Obstacle Position 1", typeof(ObstacleManager), typeof(MoveObstaclesAwake)).transform.position = new Vector3(23f, 0f);
        add("Obstacle Position 2", typeof(ObstacleManager), typeof(MoveObstaclesAwake)).transform.position = new Vector3(40.9f, 0f);
        foreach (string background in new[] { "bridgeBottom", "MG_lightpost", "BG_lightpost", "BG_trainRail", "FBG_buildings" })
        {
            add(background, typeof(Animator));
        }
        add("Player", typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(PlayerManager));
        add("flashScreen", typeof(Animator), typeof(ResurrectionFlare));
        add("slowmotionInitiate", typeof(Animator), typeof(SlowmotionWhite));
        add("QWERIndicator", typeof(SpriteRenderer), typeof(QWERIndicator));
        add("SlowmotionParticle", typeof(ParticleSystem), typeof(SlowmotionParticle));
        // OrderBy buffers the filter before the first add. As a result, each script with no object
        // yet gets exactly one, named after its class, in alphabetical order. A script also counts
        // as present when a subclass of it is already on an object, because GetComponent matches
        // derived types.
        foreach (Type script in game.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !t.IsAbstract && all(t).Length == 0).OrderBy(t => t.Name))
        {
            add(script.Name, script);
        }

        // Setting these now keeps them non-null, so the fill loop below leaves them alone.
        foreach (ObstacleManager holder in all(typeof(ObstacleManager)))
        {
            holder.ObstacleHolder = holder.transform;
        }
        // Wired by hand because reference resolves any game script to its first instance, which
        // would give both fields the Obstacle Position 1 component.
        PlayerManager player = one<PlayerManager>();
        player.moveObstacle1 = find("Obstacle Position 1").GetComponent<MoveObstaclesAwake>();
        player.moveObstacle2 = find("Obstacle Position 2").GetComponent<MoveObstaclesAwake>();
        // The component list is fixed before any field is filled, so objects that reference
        // creates are not scanned.
        foreach (Component script in Host.objects.SelectMany(o => o.GetComponents()).Where(c => c.GetType().Assembly == game).ToArray())
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only null fields are filled, which keeps the wiring above and any value a script
                // sets itself; non-public fields are never touched.
                if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) && field.GetValue(script) == null)
                {
                    field.SetValue(script, reference(field.Name, field.FieldType));
                }
            }
        }

        foreach (GameObject gameObject in Host.objects)
        {
            // Loading is still on, so this only records the saved state; objects created by
            // reference start inactive and become active here unless they are listed.
            gameObject.SetActive(!startInactive.Contains(gameObject.name));
        }
    }

    /// <summary>An object of the scene by name, active or not.</summary>
    public static GameObject find(string name)
    {
        // Returns the first match in creation order, so when a name is used twice the earlier
        // object wins.
        return Host.objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>The scene's one instance of a script.</summary>
    public static T one<T>()
    {
        // Gives null for a class type when no object carries it.
        return (T)(object)one(typeof(T));
    }

    public static Component one(Type type)
    {
        return all(type).FirstOrDefault();
    }

    static Component[] all(Type type)
    {
        // At most one component per object: the first whose type is, or derives from, the given
        // one.
        return Host.objects.Select(o => o.GetComponent(type)).Where(c => c != null).ToArray();
    }

    static GameObject add(string name, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        // Every object starts inactive; the last loop in build gives each one its saved state.
        gameObject.SetActive(false);
        foreach (Type component in components)
        {
            gameObject.AddComponent(component);
        }
        return gameObject;
    }

    static object reference(string field, Type type)
    {
        // A game script resolves to the first instance in the scene, whatever the field is called.
        if (type.Assembly == game)
        {
            return one(type);
        }
        string name;
        if (!renamed.TryGetValue(field, out name))
        {
            name = field;
        }
        // Anything that is neither an object nor a component, such as a Material or Sprite,
        // becomes an asset made once per name; two fields both called glowMaterial would share one
        // Material named glowMaterial.
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
        {
            UnityEngine.Object asset;
            if (!assets.TryGetValue(name, out asset))
            {
                asset = assets[name] = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
            }
            return asset;
        }
        // Objects are reused by name: a field called playerAnim of type Animator resolves through
        // renamed to Player and gets that object's Animator. A missing object or component is
        // created, and it is not woken while loading lasts.
        GameObject gameObject = find(name) ?? add(name);
        return type == typeof(GameObject) ? gameObject : gameObject.GetComponent(type) ?? gameObject.AddComponent(type);
    }
}
