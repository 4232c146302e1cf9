// The Player: plays Unity's part for the scripts of src/ on the engine stand-in. It loads scene 0,
// then reads the player's commands from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns lines of standard input into game actions: Main registers and loads the first scene, runs
/// one frame, then hands each non-blank line, split into words, to Command until input ends or
/// Engine.quit is set. Command dispatches on the first word. The click and hit commands reach a
/// script member by reflection through Member, and aim and show find an object by its full name
/// through Named. Show prints an object's state through Show and Text. Any exception a command
/// throws is printed as its message, using the inner one for a failed reflected call, and the loop
/// goes on.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            // Echoing each command lets every block of output be matched to the input line that
            // caused it.
            Console.WriteLine("> " + line);
            // RemoveEmptyEntries lets words be separated by several spaces; a command with too few
            // words throws IndexOutOfRangeException, which the catch prints like any other error.
            try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
        }
        // Unity writes PlayerPrefs to disk when the application quits.
        PlayerPrefs.Save();
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "click":
                // Click always takes the first active instance and invokes a public instance
                // method with no arguments, then runs a frame so the call's effects are visible to
                // the next command.
                var (target, method) = Member(words[1], 1);
                (target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance)
                    ?? throw new ArgumentException("no public method " + words[1])).Invoke(target, null);
                Engine.Frame();
                break;
            case "hit":
                // The optional third word picks the n-th active instance, so "hit Type.field 2"
                // adds one to the field on the second one; a field that is not an int makes the
                // cast throw.
                var (shot, counter) = Member(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                var field = shot.GetType().GetField(counter) ?? throw new ArgumentException("no public field " + words[1]);
                field.SetValue(shot, (int)field.GetValue(shot) + 1);
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws on a name that KeyCode does not define.
                Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "axis":
                Input.axes[words[1]] = Number(words[2]);
                break;
            case "aim":
                // Object names may contain spaces, so every word after the command is joined back
                // into one name.
                Camera.main.transform.LookAt(Named(string.Join(" ", words.Skip(1))).transform.position);
                break;
            case "show":
                Show(Named(string.Join(" ", words.Skip(1))));
                break;
            case "quit":
                Engine.quit = true;
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Named(string name) =>
        Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);

    /// <summary>The n-th active component of the type that "Type.member" names, and the member's name.</summary>
    static (Component, string) Member(string typeAndMember, int n)
    {
        var parts = typeAndMember.Split('.');
        // The script type is found by simple name in the assembly that holds Gamemanager; if two
        // types share that name, the first one listed wins.
        var type = typeof(Gamemanager).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0])
            ?? throw new ArgumentException("no script named " + parts[0]);
        // n counts from 1: n = 2 gives ElementAtOrDefault(1), the second active object carrying
        // the component, in the order Engine.Active yields them; a name without a dot makes
        // parts[1] throw.
        var component = Engine.Active().Select(g => g.GetComponent(type)).Where(c => c != null).ElementAtOrDefault(n - 1)
            ?? throw new ArgumentException("no active " + parts[0] + (n > 1 ? " number " + n : ""));
        return (component, parts[1]);
    }

    static void Show(GameObject go)
    {
        Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position + " turned " + go.transform.rotation);
        // The Transform is skipped because the header line already prints its position and
        // rotation.
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var type = c.GetType();
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Select(f => f.Name + "=" + Text(f.GetValue(c)));
            // DeclaredOnly limits properties to those the script itself declares, so inherited
            // ones such as name, tag and transform are not listed; fields include static ones and
            // inherited public ones.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(p => p.Name + "=" + Text(p.GetValue(c)));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", fields.Concat(properties)));
        }
    }

    /// <summary>
    /// A string is enumerable too, so it is excluded here, or it would print as a list of
    /// characters; other collections print their elements recursively.
    /// </summary>
    static string Text(object value) =>
        value is System.Collections.IEnumerable list && !(value is string)
            ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]"
            : value?.ToString() ?? "null";
}
