// Plays the engine's part for the game's scripts: starts a scene, then reads the player's input
// as typed commands from standard input, running one frame after each.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        int scene = args.Length > 0 ? Engine.SceneIndex(args[0]) : 0;
        if (scene < 0)
        {
            Console.WriteLine("no scene " + args[0]);
            return;
        }
        Open(scene);
        string line;
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    public static void Open(int scene)
    {
        Engine.Load(scene);
        Frame();
    }

    /// <summary>One frame, and one more after each scene load, so the new scene has started.</summary>
    static void Frame()
    {
        while (Engine.Step() && !Engine.Quitted) { }
    }

    /// <summary>An object of the loaded scene by name, active or not.</summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

    static GameObject Named(string name) => Find(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>Runs one command, then one frame (or the frames of "wait S").</summary>
    public static void Run(string line)
    {
        var w = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: break;
                case "wait": frames = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameSeconds); break;
                case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
                case "click": Named(w[1]).SendMessage(w[2]); break;
                case "set" when w[2] == "active": Named(w[1]).SetActive(bool.Parse(w[3])); break;
                case "set":
                    var parts = w[2].Split('.');
                    SetMember(Named(w[1]).GetComponent(parts[0]) ?? throw new ArgumentException("no component " + parts[0]), parts[1], w[3]);
                    break;
                case "collide":
                    var other = Named(w[2]);
                    var contact = new ContactPoint { point = other.transform.position };
                    Named(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { contact } });
                    break;
                case "show" when w.Length > 1: Inspect(Named(line.Trim().Substring(5).Trim())); break;
                case "show": Show(); break;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
        for (int i = 0; i < frames && !Engine.Quitted; i++)
            Frame();
    }

    /// <summary>Sets a field or property as the Inspector does, private serialized ones too.</summary>
    public static void SetMember(object target, string member, object value)
    {
        const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        var field = target.GetType().GetField(member, any);
        var property = target.GetType().GetProperty(member, any);
        var type = field?.FieldType ?? property?.PropertyType ?? throw new ArgumentException("no member " + member);
        if (value is string s && type == typeof(Vector3))
        {
            var n = s.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            value = new Vector3(n[0], n[1], n[2]);
        }
        else if (value is string t)
            value = Convert.ChangeType(t, type, CultureInfo.InvariantCulture);
        if (field != null) field.SetValue(target, value);
        else property.SetValue(target, value);
    }

    static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    static string Format(object v) => v switch
    {
        null => "null",
        UnityEngine.Object o when !o => "null",
        float f => F(f),
        string s => "\"" + s.Replace("\n", "\\n") + "\"",
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        _ => v.ToString()
    };

    /// <summary>What the screen shows: the scene, its clock and each active object.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + "  time " + F(Time.time) + "  timeScale " + F(Time.timeScale) + "  volume " + F(AudioListener.volume));
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
            Console.WriteLine("  " + g.name + " " + g.transform.position + string.Concat(g.GetComponents<Component>().Select(Looks)));
    }

    static string Looks(Component c) => c switch
    {
        Text t => " text " + Format(t.text),
        Image i => " scale " + i.rectTransform.localScale + " sprite " + Format(i.sprite),
        Slider s => " slider " + F(s.value),
        AudioSource a => " volume " + F(a.volume) + (a.isPlaying ? " playing" : ""),
        _ => ""
    };

    /// <summary>The Inspector: each component of the object with its public fields.</summary>
    static void Inspect(GameObject g)
    {
        const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        Console.WriteLine(g.name + " tag " + g.tag + (g.activeInHierarchy ? "" : " (inactive)"));
        foreach (var c in g.GetComponents<Component>())
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(own).Select(f => f.Name + "=" + Format(f.GetValue(c)))));
    }
}
