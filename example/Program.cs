// The host's part: builds the scene, then turns each line of standard input into key presses and frames.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    static readonly string[] arrows = { "left", "right", "up", "down" };
    static readonly KeyCode[] arrowKeys = { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow };

    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(scene.Status());
        }
    }

    // "up left 20" holds arrows for 20 frames (10 without a number), "wait 20" holds none,
    // any other line is typed one character a frame, then Return.
    public static void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool counted = words.Length > 1 && int.TryParse(words[^1], out _);
        int frames = counted ? int.Parse(words[^1]) : 10;
        string[] names = counted ? words[..^1] : words;
        if (counted && names.Length == 1 && names[0] == "wait")
            Frames(frames, "");
        else if (names.Length > 0 && names.All(arrows.Contains))
            Frames(frames, "", names.Select(n => arrowKeys[Array.IndexOf(arrows, n)]).ToArray());
        else
        {
            foreach (char c in line)
                Frames(1, c.ToString());
            Frames(1, "", KeyCode.Return);
            Input.Set("");
        }
    }

    static void Frames(int count, string typed, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Input.Set(typed, keys);
            Engine.Frame();
        }
    }
}
