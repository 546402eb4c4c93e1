/*
 * Renders one scene object as indented text. The first line is a header with the object's active
 * flag. After it comes one line per component, and under each component one line per public field
 * or property. The object comes from Scene.find, so inactive objects can be shown too. show walks
 * each component's class chain, state supplies the active or enabled word, and format turns each
 * value into text, recursing into dictionaries.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// What an inspector shows of an object: each component with its public fields and its class's
/// statics. A reference to an object or component shows whether it is active or enabled; one to a
/// material or an audio mixer, the values written to it; one to a mixer snapshot, whether it is the
/// one transitioned to last.
/// </summary>
public static class Inspector {

    public static string show(string name)
    {
        GameObject gameObject = Scene.find(name);
        if (gameObject == null)
        {
            // An unknown name raises FormatException instead of returning empty text.
            throw new FormatException("no such object " + name);
        }
        StringBuilder text = new StringBuilder(name + " (" + state(gameObject) + ")\n");
        foreach (Component component in gameObject.GetComponents())
        {
            text.Append("  " + component.GetType().Name + (component is Behaviour ? " (" + state(component) + ")" : "") + "\n");
            // Climbs from the concrete class and stops before MonoBehaviour, Behaviour or
            // Component, so engine members such as enabled are skipped; a Transform lists only its
            // own members.
            for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                // DeclaredOnly lists each member once, at the class that declares it; statics are
                // read only for classes of the game's assembly.
                BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | (type.Assembly == typeof(PlayerManager).Assembly ? BindingFlags.Static : 0);
                foreach (MemberInfo member in type.GetFields(flags).Cast<MemberInfo>().Concat(type.GetProperties(flags)))
                {
                    FieldInfo field = member as FieldInfo;
                    object value = field != null ? field.GetValue(field.IsStatic ? null : component) : ((PropertyInfo)member).GetValue(component);
                    bool isStatic = field != null && field.IsStatic;
                    text.Append("    " + (isStatic ? "static " : "") + member.Name + " = " + format(value) + "\n");
                }
            }
        }
        return text.ToString();
    }

    static string state(object reference)
    {
        GameObject gameObject = reference as GameObject;
        // Anything other than a GameObject is cast to Behaviour, so callers must pass one of those
        // two.
        return gameObject != null ? (gameObject.activeSelf ? "active" : "inactive") : ((Behaviour)reference).enabled ? "enabled" : "disabled";
    }

    static string format(object value)
    {
        if (value == null)
        {
            return "none";
        }
        if (value is GameObject || value is Behaviour)
        {
            return ((UnityEngine.Object)value).name + " (" + state(value) + ")";
        }
        if (value is IDictionary dictionary)
        {
            // Entries are formatted recursively, for example {speed: 1, target: Player (active)}.
            return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => k + ": " + format(dictionary[k]))) + "}";
        }
        if (value is Material material)
        {
            return material.name + " " + format(material.floats) + " " + format(material.colors);
        }
        if (value is AudioMixer mixer)
        {
            return mixer.name + " " + format(mixer.values);
        }
        if (value is AudioMixerSnapshot snapshot)
        {
            return snapshot.name + (snapshot == AudioMixerSnapshot.current ? " (current)" : "");
        }
        if (value is ParticleSystem.Module module)
        {
            return module.enabled ? "enabled" : "disabled";
        }
        // Numbers use invariant culture, so 0.5 never prints as 0,5; components that are not
        // behaviours also end up here and print through ToString.
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
