using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the run scene. Reads one event a line from the file
/// named on the command line, or from standard input, and echoes each before it runs it.
/// </summary>
public static class Program {

    static readonly List<Touch> touches = new List<Touch>();

    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        int number = 0;
        int failed = 0;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            number++;
            Console.WriteLine("> " + line);
            try
            {
                run(line);
            }
            catch (Exception e)
            {
                failed++;
                Console.WriteLine("line " + number + ": " + e.GetType().Name + ": " + e.Message);
            }
        }
        return failed == 0 ? 0 : 1;
    }

    /// <summary>Runs one event line; an empty line or one starting with # does nothing.</summary>
    public static void run(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "pref":
                PlayerPrefs.SetInt(string.Join(" ", words.Skip(1).Take(words.Length - 2)), int.Parse(words[words.Length - 1]));
                break;
            case "load":
                touches.Clear();
                Scene.load();
                break;
            case "frames":
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Host.Frame(1f / 60f, touches.ToArray());
                    touches.Clear();
                }
                break;
            case "touch":
                touches.Add(new Touch
                {
                    phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true),
                    position = new Vector2(toFloat(words[2]), toFloat(words[3])),
                    tapCount = words.Length > 4 ? int.Parse(words[4]) : 1,
                    fingerId = words.Length > 5 ? int.Parse(words[5]) : 0,
                });
                break;
            case "send":
                send(words);
                break;
            case "set":
                set(words[1], string.Join(" ", words.Skip(2)));
                break;
            case "show":
                Console.Write(rest == "prefs" ? string.Join("", PlayerPrefs.saved.Select(p => "  " + p.Key + " = " + p.Value + "\n")) : Inspector.show(rest));
                break;
            default:
                throw new FormatException("unknown event " + words[0]);
        }
    }

    /// <summary>
    /// The object's name may hold spaces: the longest name that the scene has wins. SetActive is
    /// called on the object itself, as a UI button can, active or not.
    /// </summary>
    static void send(string[] words)
    {
        for (int length = words.Length - 2; length > 0; length--)
        {
            GameObject target = Scene.find(string.Join(" ", words.Skip(1).Take(length)));
            if (target != null)
            {
                string argument = words.Length > length + 2 ? string.Join(" ", words.Skip(length + 2)) : null;
                if (words[length + 1] == "SetActive")
                {
                    target.SetActive(bool.Parse(argument));
                    return;
                }
                target.SendMessage(words[length + 1], argument);
                return;
            }
        }
        throw new FormatException("no such object");
    }

    /// <summary>A static, or a field of the scene's one instance of the class.</summary>
    static void set(string name, string value)
    {
        string[] parts = name.Split('.');
        Type type = typeof(PlayerManager).Assembly.GetType(parts[0]);
        FieldInfo field = type?.GetField(parts[1]);
        if (field == null)
        {
            throw new FormatException("no such field " + name);
        }
        field.SetValue(field.IsStatic ? null : Scene.one(type), field.FieldType == typeof(string) ? value : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }

    static float toFloat(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
