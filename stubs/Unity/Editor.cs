// Stand-in for the Unity editor: windows, menu items, inspectors, selection and editor GUI, with only the members
// the project's scripts call. The host's side of each is in Host.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandIn;
using Object = UnityEngine.Object;

namespace UnityEditor
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MenuItem : Attribute
    {
        public string menuItem;
        public MenuItem(string itemName) => menuItem = itemName;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CustomEditor : Attribute
    {
        public Type inspectedType;
        public CustomEditor(Type inspectedType) => this.inspectedType = inspectedType;
    }

    public class EditorWindow : ScriptableObject
    {
        internal static readonly List<EditorWindow> open = new List<EditorWindow>();
        public Rect position;
        public GUIContent titleContent;

        // The one open window of that type, opened if there is none.
        public static EditorWindow GetWindow(Type t, bool utility, string title)
        {
            var window = open.FirstOrDefault(t.IsInstanceOfType) ?? (EditorWindow)Activator.CreateInstance(t);
            window.titleContent = new GUIContent(title);
            window.Show();
            return window;
        }

        public void Show()
        {
            if (!open.Contains(this)) open.Add(this);
        }
    }

    public class Editor : ScriptableObject
    {
        public Object target;
        public virtual void OnInspectorGUI() { }

        // The [CustomEditor] of the object's type, or null where it has none.
        public static Editor CreateEditor(Object targetObject)
        {
            var type = Host.Types.FirstOrDefault(t => t.GetCustomAttribute<CustomEditor>()?.inspectedType == targetObject.GetType());
            if (type == null) return null;
            var editor = (Editor)Activator.CreateInstance(type);
            editor.target = targetObject;
            return editor;
        }
    }

    public static class EditorApplication
    {
        // The stand-in starts in play mode; set false, the player loop stops.
        public static bool isPlaying { get; set; } = true;

        // Runs the [MenuItem] method of that path; a shortcut at the end of its name (" &_S") is not part of the path.
        public static bool ExecuteMenuItem(string menuItemPath)
        {
            var method = Host.Types.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .FirstOrDefault(m => m.GetCustomAttribute<MenuItem>() is MenuItem item && Regex.Replace(item.menuItem, @" [%#&_]\S*$", "") == menuItemPath);
            method?.Invoke(null, null);
            return method != null;
        }
    }

    public static class Selection
    {
        public static Object[] objects = new Object[0];
        public static GameObject activeGameObject { get => objects.FirstOrDefault() as GameObject; set => objects = value == null ? new Object[0] : new Object[] { value }; }
        public static GameObject[] gameObjects => objects.OfType<GameObject>().Where(g => g != null).ToArray();
    }

    public static class Help
    {
        // Opens no browser: logs the address.
        public static void BrowseURL(string url) => Debug.Log(url);
    }

    public static class EditorUtility
    {
        static readonly HashSet<Object> dirty = new HashSet<Object>();
        public static void SetDirty(Object target) => dirty.Add(target);
        public static bool IsDirty(Object target) => dirty.Contains(target);
    }

    public static class EditorStyles
    {
        public static GUIStyle boldLabel = new GUIStyle();
    }

    // Each control records what it draws and answers with the host's clicks and typing (see Host.Click, Host.Type).
    public static class EditorGUILayout
    {
        public static Vector2 BeginScrollView(Vector2 scrollPosition) => scrollPosition;
        public static void EndScrollView() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static bool Foldout(bool foldout, string content) => Host.Clicked(content) ? !foldout : foldout;
        public static void LabelField(string label) => Host.Drawn.Add(label);
        public static void LabelField(string label, string label2) => Host.Drawn.Add(label + label2);
        public static int IntField(string label, int value) => Convert.ToInt32(Host.Field(label, value), CultureInfo.InvariantCulture);
        public static float FloatField(string label, float value) => Convert.ToSingle(Host.Field(label, value), CultureInfo.InvariantCulture);
        public static string TextField(string label, string text) => Host.Field(label, text)?.ToString();
    }
}

namespace UnityEditor.SceneManagement
{
    public static class EditorSceneManager
    {
        // Scenes are not stored: this opens an empty scene named after the file.
        public static UnityEngine.SceneManagement.Scene OpenScene(string scenePath) =>
            UnityEngine.SceneManagement.SceneManager.Open(System.IO.Path.GetFileNameWithoutExtension(scenePath));

        // Asks the host's user to save the open scene's unsaved edits: false when they cancel.
        public static bool SaveCurrentModifiedScenesIfUserWantsTo() => !Host.SceneModified || !Host.CancelSave;
    }
}
