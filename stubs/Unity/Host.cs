// Stand-in for the Unity engine: the host's side, what the player or the editor does for its user. It holds the
// scene, steps the player loop, and lets code press keys, set axes, click GUI controls, type into fields and draw
// the scene view.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        // What the last GUI pass drew: button texts or tooltips, foldouts, labels and fields.
        public static readonly List<string> Drawn = new List<string>();
        internal static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float>();
        internal static readonly List<(float at, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string nextScene;
        static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        static string click;
        static GameObject inspected;
        static Editor[] inspectors = new Editor[0];
        static Type[] types;

        internal static Type[] Types => types ??= typeof(Host).Assembly.GetTypes().Concat(Assembly.Load("Assembly-CSharp").GetTypes()).ToArray();
        internal static GameObject[] Live() => Objects.Where(g => g.activeInHierarchy).ToArray();
        static Component[] Components() => Live().SelectMany(g => g.components).ToArray();
        public static IReadOnlyList<EditorWindow> Windows => EditorWindow.open;
        // Whether the open scene has unsaved edits, and whether the user cancels when asked to save them.
        public static bool SceneModified, CancelSave;

        // An empty scene in play mode, with nothing held, open, selected or pending.
        public static void Reset()
        {
            foreach (var g in Objects.ToArray()) Object.DestroyImmediate(g);
            destroys.Clear(); invokes.Clear(); held.Clear(); pressed.Clear(); axes.Clear(); touching.Clear(); typed.Clear();
            EditorWindow.open.Clear();
            nextScene = click = null;
            SceneModified = CancelSave = false;
            Selection.activeGameObject = null;
            Camera.current = null;
            Time.time = 0;
            Time.captureFramerate = 0;
            EditorApplication.isPlaying = true;
            SceneManager.Reset();
        }

        public static void Press(KeyCode key) { held.Add(key); pressed.Add(key); }
        public static void Release(KeyCode key) => held.Remove(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        // Runs frames of the player loop while play mode lasts.
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && EditorApplication.isPlaying; i++) Frame();
        }

        static void Frame()
        {
            Time.deltaTime = Time.captureFramerate > 0 ? 1f / Time.captureFramerate : FrameTime;
            foreach (var window in EditorWindow.open.ToArray()) Send(window, "Update");
            foreach (var c in Components().Where(c => !c.started)) { c.started = true; Send(c, "Start"); }
            Simulate();
            foreach (var c in Components()) Send(c, "Update");
            foreach (var due in invokes.Where(i => i.at <= Time.time).ToArray()) { invokes.Remove(due); Send(due.target, due.method); }
            foreach (var c in Components()) Send(c, "LateUpdate");
            foreach (var due in destroys.Where(d => d.Value <= Time.time).ToArray()) { destroys.Remove(due.Key); Object.DestroyImmediate(due.Key); }
            if (nextScene != null) { string name = nextScene; nextScene = null; SceneManager.Open(name); }
            Time.time += Time.deltaTime;
            pressed.Clear();
        }

        // Rigidbodies move by their velocity; overlapping colliders get OnTriggerEnter/Exit (when either is a
        // trigger) or OnCollisionEnter, in 3D, and OnTriggerEnter2D/Exit2D between 2D colliders.
        static void Simulate()
        {
            foreach (var body in Components().OfType<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
            Contacts(Components().OfType<Collider>().ToArray<Component>(), "");
            Contacts(Components().OfType<Collider2D>().ToArray<Component>(), "2D");
        }

        static void Contacts(Component[] colliders, string suffix)
        {
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Component a = colliders[i], b = colliders[j];
                    bool now = a.gameObject != b.gameObject && Physics.Overlap(a.transform, b.transform, suffix != "");
                    if (now == touching.Contains((a, b))) continue;
                    if (now) touching.Add((a, b)); else touching.Remove((a, b));
                    if (IsTrigger(a) || IsTrigger(b))
                    {
                        string message = (now ? "OnTriggerEnter" : "OnTriggerExit") + suffix;
                        a.gameObject.SendMessage(message, b);
                        b.gameObject.SendMessage(message, a);
                    }
                    else if (now && suffix == "")
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = (Collider)b });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = (Collider)a });
                    }
                }
        }

        static bool IsTrigger(Component c) => c is Collider collider ? collider.isTrigger : ((Collider2D)c).isTrigger;

        // Calls the target's method of that name, if it has one, as the engine sends its messages; what it throws is logged.
        internal static void Send(object target, string message, object arg = null)
        {
            if (target is Object o && o.destroyed) return;
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Application.Log(e.InnerException, LogType.Exception); }
        }

        // Clicks the button or foldout of that text or tooltip, in one GUI pass.
        public static void Click(string label)
        {
            click = label;
            Repaint();
        }

        // Types into the field of that label, in one GUI pass.
        public static void Type(string label, string text)
        {
            typed[label] = text;
            Repaint();
        }

        // Draws the open windows and the inspector of the selected object once, as the editor repaints them.
        public static void Repaint()
        {
            Drawn.Clear();
            GUI.changed = false;
            foreach (var window in EditorWindow.open.ToArray()) Send(window, "OnGUI");
            foreach (var editor in Inspectors()) editor.OnInspectorGUI();
            click = null;
            typed.Clear();
        }

        // Draws the scene view through the selected object's inspectors, with a key released there when one is given.
        public static void SceneGUI(KeyCode keyUp = KeyCode.None)
        {
            Event.current = new Event { type = keyUp == KeyCode.None ? EventType.Repaint : EventType.KeyUp, keyCode = keyUp };
            foreach (var editor in Inspectors()) Send(editor, "OnSceneGUI");
        }

        static Editor[] Inspectors()
        {
            GameObject selected = Selection.activeGameObject != null ? Selection.activeGameObject : null;
            if (!ReferenceEquals(selected, inspected))
            {
                inspected = selected;
                inspectors = selected?.components.Select(Editor.CreateEditor).Where(e => e != null).ToArray() ?? new Editor[0];
            }
            return inspectors;
        }

        internal static bool Clicked(string label)
        {
            Drawn.Add(label);
            if (click != label) return false;
            click = null;
            return true;
        }

        internal static object Field(string label, object value)
        {
            Drawn.Add(label);
            if (!typed.TryGetValue(label, out string text)) return value;
            GUI.changed = true;
            return text;
        }
    }
}
