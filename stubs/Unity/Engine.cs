// Stand-in for the Unity engine: time, input, logging, resources, physics, scenes and immediate-mode GUI, with only
// the members the project's scripts call. The host's side of each is in Host.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        // When set, each frame advances game time by exactly 1 / captureFramerate.
        public static int captureFramerate { get; set; }
    }

    public enum KeyCode { None, Space, A, C, D, E, Q, R, S, V, W, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse1 }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
        // Down only in the frame the key was pressed.
        public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key);
        /// <summary>
        /// The name is parsed as a KeyCode member with case ignored, so "UpArrow" works here, while
        /// Unity's own name "up" throws.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        /// <summary>
        /// An axis that was never set gives 0 and is not smoothed; Unity throws for an axis name
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => Host.axes.GetValueOrDefault(axisName);
    }

    public enum LogType { Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message, LogType.Log);
        public static void LogWarning(object message) => Application.Log(message, LogType.Warning);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Application
    {
        public static event Action<string, string, LogType> logMessageReceived;
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets");

        internal static void Log(object message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? $"{message}" : $"{type}: {message}");
            // The stack-trace argument is always empty here, where Unity passes the trace.
            logMessageReceived?.Invoke($"{message}", "", type);
        }
    }

    // Reads the Resources folders copied beside the build: .png is a texture, .mat a material, and .prefab a game
    // object written as JSON: {"tag": ..., "components": {"TypeName": {"field": value}}}.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".png": return new Texture2D { name = name };
                case ".mat": return new Material { name = name };
            }
            var prefab = new GameObject(name, true);
            var json = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
            if (json.TryGetProperty("tag", out var tag)) prefab.tag = tag.GetString();
            foreach (var entry in json.GetProperty("components").EnumerateObject())
            {
                var component = prefab.AddComponent(Host.Types.First(t => t.Name == entry.Name));
                foreach (var field in entry.Value.EnumerateObject())
                {
                    var info = component.GetType().GetField(field.Name);
                    info.SetValue(component, field.Value.Deserialize(info.FieldType));
                }
            }
            return prefab;
        }
    }

    // Each collider is a box centred on its object's position, as large as its scale; 2D colliders ignore z.
    public static class Physics
    {
        /// <summary>
        /// Every layer is tested, unlike Unity's default mask, which leaves out the Ignore Raycast
        /// layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray.origin, ray.direction, float.PositiveInfinity, ~0, out hitInfo);

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) =>
            Cast(start, (end - start).normalized, Vector3.Distance(start, end), layerMask, out _);

        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit)
        {
            hit = default;
            foreach (var c in Host.Live().SelectMany(g => g.GetComponents<Collider>()).Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                // Rotation is ignored: each box stays aligned to the world axes.
                Vector3 p = c.transform.position, s = c.transform.localScale;
                // Starting at 0 means a ray whose origin lies inside a box hits that box at the
                // origin; in Unity such a collider is not hit.
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float half = Math.Abs(s[i]) / 2, lo = p[i] - half - origin[i], hi = p[i] + half - origin[i];
                    if (Math.Abs(direction[i]) < 1e-7f) { if (lo > 0 || hi < 0) near = float.PositiveInfinity; continue; }
                    float t1 = lo / direction[i], t2 = hi / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far) continue;
                maxDistance = near;
                hit = new RaycastHit { point = origin + direction * near, collider = c };
            }
            return hit.collider != null;
        }

        internal static bool Overlap(Transform a, Transform b, bool flat)
        {
            for (int i = 0; i < (flat ? 2 : 3); i++)
                if (Math.Abs(a.position[i] - b.position[i]) >= (Math.Abs(a.localScale[i]) + Math.Abs(b.localScale[i])) / 2) return false;
            return true;
        }
    }

    public class GUIContent
    {
        public string text, tooltip;
        public Texture image;
        public GUIContent(string text) : this(text, null, "") { }
        public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
    }

    public class GUIStyle { }
    public class GUILayoutOption { }
    public static class GUI { public static bool changed; }

    // Each control records what it draws and answers with the host's click (see Host.Click).
    public static class GUILayout
    {
        public static bool Button(string text) => Host.Clicked(text);
        public static bool Button(GUIContent content, params GUILayoutOption[] options) => Host.Clicked(content.text == "" ? content.tooltip : content.text);
        public static void Space(float pixels) { }
        public static string TextArea(string text, int maxLength) { Host.Drawn.Add(text); return text; }
        public static void Label(string text, GUIStyle style) => Host.Drawn.Add(text);
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
    }

    public enum EventType { Repaint, KeyUp }

    public class Event
    {
        public EventType type;
        public KeyCode keyCode;
        public static Event current { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    // Scenes are empty but for the objects kept by DontDestroyOnLoad; the build's scene list is read from
    // ProjectSettings/EditorBuildSettings.txt, one name a line.
    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) =>
            LoadScene(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.txt"))[sceneBuildIndex]);
        // Loaded at the end of the frame.
        public static void LoadScene(string sceneName) => Host.nextScene = sceneName;

        internal static Scene Open(string name)
        {
            foreach (var g in Host.Objects.Where(g => !g.keep).ToArray()) Object.DestroyImmediate(g);
            active = new Scene { name = name };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            return active;
        }

        internal static void Reset()
        {
            active = default;
            sceneLoaded = null;
        }
    }
}
