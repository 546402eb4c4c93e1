using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the statics' first values and no saved data, loads the example's scene
/// and drives it with the example's event lines.
/// </summary>
public abstract class SceneTest {

    static readonly Dictionary<FieldInfo, object> firstValues = typeof(PlayerManager).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    protected SceneTest()
    {
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            first.Key.SetValue(null, first.Value);
        }
        PlayerPrefs.saved.Clear();
        Analytics.sent.Clear();
    }

    protected static void run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.run(line);
        }
    }

    /// <summary>A returning player's run, just after StartGame.</summary>
    protected static PlayerManager startRun(params string[] prefs)
    {
        run("pref TutorialSaved 1", "pref Total Games 2");
        run(prefs);
        run("load", "frames 1", "send NewGameIntro StartGame", "frames 1");
        return Scene.one<PlayerManager>();
    }

    protected static GameObject find(string name)
    {
        return Scene.find(name);
    }

    protected static string[] clones()
    {
        return Host.objects.Select(o => o.name).Where(n => n.EndsWith("(Clone)")).ToArray();
    }
}
