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
    /// <summary>Starts the game: the scenes are registered and the menu scene is loaded.</summary>
    public static void Start()
    {
        Engine.Reset();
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
    /// The texts of active objects, a line per parent, then the buttons that can be clicked, by label
    /// where they have one.
    /// </summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (var go in Screen())
        {
            var items = new[] { go }.Concat(Children(go).Where(c => c.activeInHierarchy))
                .Select(o => (o, Describe(o))).Where(d => d.Item2 != "" && (d.o != go || go.transform.parent == null)).ToList();
            if (items.Count == 0 || go.GetComponent<Button>() != null) continue;
            string mark = go.GetComponent<Image>() is Image image && image.fillCenter ? " (turn)" : "";
            screen.AppendLine(go.name + mark + ": " + string.Join(" | ", items.Select(d => d.o == go || d.Item2.StartsWith(d.o.name) ? d.Item2 : d.o.name + " " + d.Item2)));
        }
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
