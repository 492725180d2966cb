/*
 * Reads one command per line from standard input and turns it into a host call or a reflection
 * dump of scene objects. Main loops until input ends, a line reads quit, or a script calls
 * Application.Quit. Run picks the action from the first word, and any exception from it, including
 * its own argument errors, is printed before the loop goes on.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part: registers the scenes, loads the first one and drives it from typed commands.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Must run before Load, because SceneManager.LoadScene accepts only registered names and
        // otherwise just logs an error and builds nothing.
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "Demo");
        string line;
        // QuitRequested is checked before each read, so a script that quits during a frame ends
        // the loop. ReadLine gives null at end of input.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Splits into at most three words, so the last one keeps its inner spaces: "type
            // NameInput Ann Lee" gives type, NameInput and "Ann Lee".
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0) Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        string Arg(int index) => words.Length > index ? words[index] : throw new ArgumentException($"{words[0]}: a word is missing");
        switch (words[0])
        {
            case "load":
                Engine.Load(Arg(1));
                break;
            case "click":
                // With no name, the frame still counts as a click, so Input.GetMouseButtonDown(0)
                // is true, but no object's components receive it.
                Engine.Click(words.Length > 1 ? Find(words[1]) : null);
                break;
            case "wait":
                // The invariant culture keeps the decimal point a dot. Run makes
                // Math.Round(seconds / 0.02) frames, so 1.5 gives 75.
                Engine.Run(float.Parse(Arg(1), CultureInfo.InvariantCulture));
                break;
            case "type":
                Part<TMP_InputField>(Arg(1)).Type(Arg(2));
                break;
            case "pick":
                Part<TMP_Dropdown>(Arg(1)).value = int.Parse(Arg(2));
                break;
            case "show" when words.Length == 1:
                Console.WriteLine(string.Join(" ", Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
                break;
            case "show":
                Show(Find(words[1]));
                break;
            default:
                throw new ArgumentException($"unknown command: {words[0]} (load, click, wait, type, pick, show, quit)");
        }
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so an object built inactive can't be clicked or
    /// shown by name until something activates it.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no active object {name}");

    static T Part<T>(string name) => Find(name).GetComponent<T>() ?? throw new ArgumentException($"{name} has no {typeof(T).Name}");

    static void Show(GameObject obj)
    {
        Console.WriteLine($"{obj.name}: active {obj.activeSelf}, position {obj.transform.position}");
        foreach (var component in obj.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + component.GetType().Name);
            // Walks the class chain from the component's own type up to MonoBehaviour or
            // Component, so inherited script fields print but engine fields such as gameObject do
            // not.
            for (var type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var field in type.GetFields(flags).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    Console.WriteLine($"    {field.Name} = {Format(field.GetValue(component))}");
                }
                foreach (var property in type.GetProperties(flags & ~BindingFlags.NonPublic))
                {
                    Console.WriteLine($"    {property.Name} = {Format(property.GetValue(component))}");
                }
            }
        }
    }

    /// <summary>
    /// Strings are matched before IEnumerable so they print quoted, not as characters. Other
    /// classes print their public fields and declared public properties in braces, so a WheelPiece
    /// prints as {Label: "Fettine", Amount: 10}. Numbers and structs fall back to ToString.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        GameObject obj => obj.name,
        Component component => $"{component.GetType().Name} of {component.gameObject.name}",
        string text => $"\"{text}\"",
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ when value.GetType().IsClass => "{" + string.Join(", ", value.GetType().GetFields().Select(f => $"{f.Name}: {Format(f.GetValue(value))}")
            .Concat(value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(p => $"{p.Name}: {Format(p.GetValue(value))}"))) + "}",
        _ => value.ToString(),
    };
}
