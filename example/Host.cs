// The host's part beside the scenes: the screen as text, and the user's clicks, typing, slides and keys
// on objects found by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The lines of objects that showed since the screen last printed, in the order they showed.</summary>
    static readonly OrderedDictionary<GameObject, string> showed = new OrderedDictionary<GameObject, string>();
    static HashSet<GameObject> lastFrame = new HashSet<GameObject>();

    static Host() => Engine.FrameEnded += Watch;

    /// <summary>Starts the game: the scenes are registered and the menu scene is loaded.</summary>
    public static void Start()
    {
        Engine.Reset();
        showed.Clear();
        GameState.state = GameState.States.Normal;
        Scenes.Register();
        Application.LoadLevel("Scene0");
        Engine.RunUntilIdle();
    }

    static IEnumerable<GameObject> Active(GameObject go)
    {
        if (!go.activeInHierarchy) yield break;
        yield return go;
        foreach (var child in Children(go).SelectMany(Active)) yield return child;
    }

    static IEnumerable<GameObject> Children(GameObject go) => go.transform.children.Select(t => t.gameObject).ToList();

    static IEnumerable<GameObject> Screen() => Engine.Roots.SelectMany(Active);

    static bool IsSquare(GameObject go) => go.transform.parent != null && go.transform.parent.gameObject.name == "Board";

    /// <summary>The active, interactable button of that name or label.</summary>
    public static Button Button(string name) => Screen().Select(o => o.GetComponent<Button>())
        .FirstOrDefault(b => b != null && b.interactable && (b.name == name || Children(b.gameObject).Any(c => c.GetComponent<Text>()?.text == name)));

    public static bool Click(string name)
    {
        bool clicked = Engine.Click(Button(name));
        Engine.RunUntilIdle();
        return clicked;
    }

    public static void Type(string name, string text)
    {
        Screen().Select(o => o.GetComponent<InputField>()).First(f => f != null && f.name == name).text = text;
    }

    public static void Slide(string name, float value)
    {
        Screen().Select(o => o.GetComponent<Slider>()).First(s => s != null && s.name == name).value = value;
        Engine.RunUntilIdle();
    }

    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Engine.RunUntilIdle();
    }

    static string Describe(GameObject go)
    {
        var parts = new List<string>();
        if (go.GetComponent<Text>() is Text text) parts.Add(text.text);
        if (go.GetComponent<InputField>() is InputField field) parts.Add("[" + field.text + "]");
        if (go.GetComponent<Slider>() is Slider slider) parts.Add("[" + slider.value + "]");
        return string.Join(" ", parts);
    }

    /// <summary>
    /// The line of an object with texts on itself or its active children, a line per parent; null for
    /// a button or an object with no text.
    /// </summary>
    static string Line(GameObject go)
    {
        var items = new[] { go }.Concat(Children(go).Where(c => c.activeInHierarchy))
            .Select(o => (o, Describe(o))).Where(d => d.Item2 != "" && (d.o != go || go.transform.parent == null)).ToList();
        if (items.Count == 0 || go.GetComponent<Button>() != null) return null;
        string mark = go.GetComponent<Image>() is Image image && image.fillCenter ? " (turn)" : "";
        return go.name + mark + ": " + string.Join(" | ", items.Select(d => d.o == go || d.Item2.StartsWith(d.o.name) ? d.Item2 : d.o.name + " " + d.Item2));
    }

    static List<(GameObject go, string line)> Lines() => Screen().Select(go => (go, Line(go))).Where(l => l.Item2 != null).ToList();

    /// <summary>At each frame's end: notes the line of each object that showed since the screen printed.</summary>
    static void Watch()
    {
        var lines = Lines();
        foreach (var (go, line) in lines)
            if (!lastFrame.Contains(go) || showed.ContainsKey(go)) showed[go] = line;
        lastFrame = lines.Select(l => l.go).ToHashSet();
    }

    /// <summary>
    /// The lines of objects that showed while the frames ran and are gone, then the texts of active
    /// objects, then the buttons that can be clicked, by label where they have one.
    /// </summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        var lines = Lines();
        lastFrame = lines.Select(l => l.go).ToHashSet();
        foreach (var gone in showed.Where(s => !lastFrame.Contains(s.Key))) screen.AppendLine(gone.Value);
        showed.Clear();
        foreach (var (go, line) in lines) screen.AppendLine(line);
        var buttons = Screen().Where(o => o.GetComponent<Button>() is Button b && b.interactable && (!IsSquare(o) || !GameState.IsNormal));
        screen.AppendLine("Buttons: " + string.Join(", ", buttons.Select(o => Children(o).Select(c => c.GetComponent<Text>()?.text).FirstOrDefault() ?? o.name)));
        return screen.ToString();
    }

    /// <summary>The objects under NAME with their texts and colours.</summary>
    public static string Look(string name)
    {
        var screen = new StringBuilder();
        var root = GameObject.Find(name);
        if (root == null) return "nothing named " + name + "\n";
        Print(root, 0);
        return screen.ToString();

        void Print(GameObject go, int depth)
        {
            var image = go.GetComponent<Image>();
            screen.AppendLine(new string(' ', depth * 2) + go.name + (image != null ? " " + image.color : "") + " " + Describe(go));
            foreach (var child in Children(go).Where(c => c.activeInHierarchy)) Print(child, depth + 1);
        }
    }
}
