using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scenes as the host does and plays them as a player would.
static class Game
{
    /// <summary>
    /// Runs once per test run. This and Start set static, shared state, which is why test
    /// parallelization is off for the assembly.
    /// </summary>
    static Game()
    {
        Engine.echo = false;
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "shooter-tests-prefs.txt");
        Scenes.Register();
    }

    // a new run: the menu (level 0) or scene 1 with that level chosen, after the saved preferences given ("Key=Value")
    public static void Start(int level, params string[] prefs)
    {
        // Preferences from an earlier test would otherwise leak in. A pref with no '=' throws
        // IndexOutOfRangeException.
        PlayerPrefs.DeleteAll();
        foreach (string[] p in prefs.Select(p => p.Split('=')))
        {
            int n;
            // Whole numbers go in as ints and anything else as a string, so "SoundOn=True" is read
            // back with GetString.
            if (int.TryParse(p[1], out n)) PlayerPrefs.SetInt(p[0], n); else PlayerPrefs.SetString(p[0], p[1]);
        }
        // These statics outlive a scene load, so every run resets them. The fixed seed keeps
        // spawns repeatable.
        Menu.Levelno = level;
        Random.seed = 1;
        PlayerRotation.isPause = PlayerRotation.isSnipper = GameManager.isPause = GameManager.isSnipper = false;
        GameManager.MAX_HEALTH = 1000;
        CharacterEnemyAI.isCheckPointsClear = false;
        Engine.Start(level == 0 ? 0 : 1);
        // One frame, so the scene's startup has run before the test looks.
        Engine.Frame();
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static void Tap(float x, float y)
    {
        Input.Tap(x, y);
        Engine.Frame();
    }

    // taps the centre of the button that OnGUI drew last with that texture or text
    public static void Press(string button)
    {
        // OnGUI measures y from the top and taps measure it from the bottom. A button centred at y
        // 100 on a 720-high screen is tapped at 620. Throws if no such button was drawn.
        Rect r = GUI.drawn.Last(d => d.kind == "button" && d.what == button).rect;
        Tap(r.center.x, Screen.height - r.center.y);
    }

    public static void Fire() { Tap(1187, 150); }

    public static void Key(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
    }

    /// <summary>
    /// GameObject.Find sees only active objects; the fallback also finds inactive ones.
    /// </summary>
    public static GameObject Find(string name) { return GameObject.Find(name) ?? Engine.FindAll(name).FirstOrDefault(); }
    public static GameObject[] All(string name) { return Engine.FindAll(name).Where(g => g.activeInHierarchy).ToArray(); }
    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    public static bool Active(string name) { GameObject g = Find(name); return g != null && g.activeInHierarchy; }
    public static bool Drawn(string what) { return GUI.drawn.Any(d => d.what == what); }

    public static void Send(string name, string method, object arg = null) { Find(name).SendMessage(method, arg); }

    // removes every active object of that name, as a player's shots would, at the end of the next frame
    public static int Kill(string name)
    {
        GameObject[] found = All(name);
        // Destroy takes effect at the end of the frame, hence the frame before returning.
        foreach (GameObject g in found) Object.Destroy(g);
        Engine.Frame();
        return found.Length;
    }
}
