// The host, doing Unity's part: registers the two scenes, starts at the menu, runs frames at 50 a second and
// takes typed commands, one a line (shared/scenes.md lists them). The game's log goes to standard output.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.path = "PlayerPrefs.txt";
        Scenes.Register();
        Engine.Start(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            try { Command(words); }
            catch (Exception e) { Console.WriteLine("? " + line + ": " + e.Message); }
        }
        PlayerPrefs.Save();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "wait": Engine.Run(Number(w[1])); break;
            case "tap": Input.Tap(Number(w[1]), Number(w[2])); Engine.Frame(); break;
            case "drag": Input.Drag(Number(w[1]), Number(w[2])); Engine.Frame(); break;
            case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Frame(); break;
            case "send": Send(w); break;
            case "show": Show(string.Join(" ", w.Skip(1))); break;
            case "gui": foreach (GUI.Drawn d in GUI.drawn) Console.WriteLine(d); break;
            default: Console.WriteLine("? unknown command: " + w[0]); break;
        }
    }

    // as a UI button wired in the scene would: METHOD on the object, with ARG (a number or a text) if given
    static void Send(string[] w)
    {
        GameObject target = GameObject.Find(w[1]);
        if (target == null) { Console.WriteLine("? no active object " + w[1]); return; }
        int i;
        float f;
        object arg = null;
        if (w.Length > 3)
            arg = int.TryParse(w[3], out i) ? i : float.TryParse(w[3], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : (object)string.Join(" ", w.Skip(3));
        target.SendMessage(w[2], arg);
    }

    static void Show(string name)
    {
        GameObject g = GameObject.Find(name) ?? Engine.FindAll(name).FirstOrDefault();
        if (g == null) { Console.WriteLine(name + ": not in the scene"); return; }
        string s = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " at " + g.transform.position + " facing " + g.transform.eulerAngles;
        Text text = g.GetComponent<Text>();
        Image image = g.GetComponent<Image>();
        if (text != null) s += " text \"" + text.text + "\"";
        if (image != null) s += " fill " + image.fillAmount + (image.sprite == null ? "" : " sprite " + image.sprite.name);
        Console.WriteLine(s);
    }
}
