// The engine's part: loads a scene and runs it frame by frame from the keys typed on standard input.
// A line: an optional frame count (default 1) and the KeyCode names held for those frames; "dump"
// lists the scene's objects.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

Scenes.Register();
Engine.Load(args.Length > 0 ? args[0] : "TitleMenu");
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 1 && words[0] == "dump")
    {
        Dump(null, "");
        continue;
    }
    int frames = 1;
    var names = words.AsEnumerable();
    if (words.Length > 0 && int.TryParse(words[0], out var count)) (frames, names) = (count, words.Skip(1));
    var parsed = names.Select(name => Enum.TryParse(name, true, out KeyCode key) && Enum.IsDefined(key) ? key : (KeyCode?)null).ToArray();
    if (parsed.Contains(null))
    {
        Console.Error.WriteLine($"unknown key in: {line}");
        continue;
    }
    var keys = parsed.Select(key => key.Value).ToArray();
    for (int i = 0; i < frames; i++) Engine.Frame(keys);
}

static void Dump(Transform parent, string indent)
{
    foreach (var o in Engine.Objects.Where(o => o.transform.parent == parent).ToList())
    {
        var t = o.transform;
        var line = $"{indent}{o.name} {t.position}";
        if (t.eulerAngles.x != 0 || t.eulerAngles.y != 0 || t.eulerAngles.z != 0) line += $" angles {t.eulerAngles}";
        if (t.localScale.x != 1 || t.localScale.y != 1 || t.localScale.z != 1) line += $" scale {t.localScale}";
        if (t is RectTransform rect) line += $" anchored {rect.anchoredPosition}";
        if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) line += $" text \"{text.text}\"";
        if (!o.activeSelf) line += " inactive";
        foreach (var b in o.GetComponents<Behaviour>().Where(b => !b.enabled)) line += $" disabled {b.GetType().Name}";
        Console.WriteLine(line);
        Dump(t, indent + "  ");
    }
}
