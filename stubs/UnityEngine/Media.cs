// Stand-in for Unity: animation and sound as state only (nothing is drawn or heard), textures, sprites,
// the Resources folders and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float length, speed = 1;
        public int layer;
        public WrapMode wrapMode;
        internal bool playing;
        internal float start;

        // a clip that does not loop plays for its length
        internal bool IsPlaying
        {
            get { return playing && (wrapMode == WrapMode.Loop || (Time.time - start) * Math.Abs(speed) < length); }
        }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        internal override void Cloned()
        {
            states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, length = s.Value.length, speed = s.Value.speed, layer = s.Value.layer, wrapMode = s.Value.wrapMode });
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { name = newName, length = clip.length };
        }

        public AnimationState this[string name]
        {
            get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState other in states.Values)
                if (other != s && other.layer == s.layer) other.playing = false;
            if (!s.IsPlaying) s.start = Time.time;
            s.playing = true;
            return true;
        }

        /// <summary>
        /// The fade length is ignored here: the clip starts at once and the others in its layer
        /// stop at once, where Unity blends them over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.IsPlaying; }
        public bool isPlaying { get { return states.Values.Any(s => s.IsPlaying); } }
        public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.playing = false; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public AudioClip lastPlayed;   // stand-in: the clip this source started last, for the host to read
        float end = -1;

        public bool isPlaying { get { return Time.time < end; } }
        public void Play() { if (clip != null) { end = Time.time + clip.length; lastPlayed = clip; } }
        public void Stop() { end = -1; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) lastPlayed = clip; }
        /// <summary>
        /// The body is empty here. Unity creates a temporary game object with an audio source,
        /// which plays the clip at that position and is destroyed when it ends.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Renderer : Behaviour { }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        // the Resources folders of both parts are copied beside the program, into one Resources folder
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o;
            if (!loaded.TryGetValue(path, out o)) loaded[path] = o = Read(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }

        static Object Read(string file)
        {
            string name = Path.GetFileName(file);
            if (File.Exists(file + ".png"))
            {
                byte[] b = File.ReadAllBytes(file + ".png");
                // Only the width and height from the PNG header are kept, and no pixels, unlike a
                // texture that Unity loads.
                return new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) { name = name };
            }
            if (File.Exists(file + ".wav")) return new AudioClip { name = name, length = WavLength(File.ReadAllBytes(file + ".wav")) };
            if (!File.Exists(file + ".prefab")) return null;
            GameObject prefab = new GameObject(name);
            Engine.Prefab(prefab);
            return prefab;
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        static float WavLength(byte[] b)
        {
            int byteRate = 0, data = 0;
            for (int at = 12; at + 8 <= b.Length; at += 8 + BitConverter.ToInt32(b, at + 4) + (BitConverter.ToInt32(b, at + 4) & 1))
            {
                string chunk = System.Text.Encoding.ASCII.GetString(b, at, 4);
                if (chunk == "fmt ") byteRate = BitConverter.ToInt32(b, at + 16);
                if (chunk == "data") data = BitConverter.ToInt32(b, at + 4);
            }
            return byteRate == 0 ? 0 : (float)data / byteRate;
        }
    }

    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        // stand-in: the file the host keeps them in
        public static string path { get { return file; } set { file = value; values = null; } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                return values;
            }
        }

        public static int GetInt(string key) { int v; string s; return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : 0; }
        public static string GetString(string key) { string s; return Values.TryGetValue(key, out s) ? s : ""; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }
        /// <summary>
        /// Changes made through the setters and DeleteAll stay in memory until this writes the
        /// file, whereas Unity also writes PlayerPrefs when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
    }
}
