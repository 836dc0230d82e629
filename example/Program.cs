using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It loads the first scene, then reads commands from standard input,
/// one a line, until the input ends: N runs N frames; click NAME presses on the named active object and
/// runs one frame; tap presses on no object and runs one frame; show prints what the screen would show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Splash");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "show")
                Show();
            else if (words[0] == "tap")
                Engine.Frame(press: true);
            else if (words[0] == "click" && words.Length == 2)
            {
                GameObject target = GameObject.Find(words[1]);
                if (target == null) Console.WriteLine("No active object named " + words[1]);
                else Engine.Frame(target);
            }
            else if (int.TryParse(words[0], out int frames))
                for (int frame = 0; frame < frames; frame++) Engine.Frame();
            else if (words[0].Length > 0)
                Console.WriteLine("Commands: N (frames), click NAME, tap, show");
        }
    }

    static void Show()
    {
        foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Transform t = shown.transform;
            string line = $"{shown.name} position=({t.position.x:0.00}, {t.position.y:0.00}) z={t.eulerAngles.z:0.0} scale=({t.localScale.x:0.00}, {t.localScale.y:0.00})";
            SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
            if (sprite != null) line += $" sprite={sprite.sprite?.name} colour={Show(sprite.color)}";
            DynamicText text = shown.GetComponent<DynamicText>();
            if (text != null) line += $" text=\"{text.GetText()}\" colour={Show(text.color)}";
            Console.WriteLine(line);
        }
        Console.WriteLine($"skin={Globals.skin} bestscore={Globals.bestscore} bestpercentage={Globals.bestpercentage}");
    }

    static string Show(Color colour) => $"({colour.r:0.00}, {colour.g:0.00}, {colour.b:0.00}, {colour.a:0.00})";
}
