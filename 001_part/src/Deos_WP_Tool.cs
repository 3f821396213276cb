/*
 * Editor window that walks the user through the waypoint workflow. One button builds a fresh
 * "_WPMaker" prefab instance, and two others clear the "_Target" markers and then select or
 * deselect that maker. Selecting it hands control to the maker's scene tools. A final button
 * removes the tool objects, and another asks Update to reload a bundled test scene.
 */
using System;
[System.Serializable]
public class Deos_WP_Tool : UnityEditor.EditorWindow
{
	private string vTexto = "3. INSTRUCTIONS:  In where the ''CIRCLE TARGET'' is it, you will be able to add 'Waypoints' & 'Characters' pressing the next keys:\n\n           WayPoint = 'C' Key.      |      Character =  'V' Key\n";
	
	private UnityEngine.Vector2 scrollPosition;
	
	private int Spaces = 5;
	
	private bool Activar;
	
	/// <summary>
	/// Opens the window as a utility window at screen position (300, 300), 370 by 230 pixels.
	/// </summary>
	[UnityEditor.MenuItem("Mimezo's Tools/WayPoint Tool &_T")]
	public static void ShowWindowWPTool()
	{
		UnityEditor.EditorWindow window = UnityEditor.EditorWindow.GetWindow(typeof(Deos_WP_Tool), true, "Mimezo's WayPoint Tool");
		window.position = new UnityEngine.Rect(300, 300, 370, 230);
	}
	
	/// <summary>
	/// Removes every GameObject named "_Target". It is called before each selection change so the
	/// scene view never keeps an old marker.
	/// </summary>
	public virtual void BorrTargets()
	{
		foreach (UnityEngine.GameObject gameObject in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)))
		{
			if (gameObject.name == "_Target")
			{
				UnityEngine.Object.DestroyImmediate(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Removes every GameObject named "_WPMaker", so creating a new one never leaves duplicates.
	/// </summary>
	public virtual void BorrWPMakers()
	{
		foreach (UnityEngine.GameObject gameObject in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)))
		{
			if (gameObject.name == "_WPMaker")
			{
				UnityEngine.Object.DestroyImmediate(gameObject);
			}
		}
	}
	
	public virtual void OnGUI()
	{
		scrollPosition = UnityEditor.EditorGUILayout.BeginScrollView(scrollPosition);
		if (UnityEngine.GUILayout.Button("1. CREATE 'WP MAKER' TOOL"))
		{
			BorrTargets();
			BorrWPMakers();
			// The new maker is placed at (0, 3, 0) and renamed, because the other buttons look it
			// up by the name "_WPMaker".
			UnityEngine.Object wpMaker = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WayPoints/Prefab_WPMaker"), UnityEngine.Vector3.up * 3, UnityEngine.Quaternion.identity);
			wpMaker.name = "_WPMaker";
		}
		UnityEngine.GUILayout.Space(Spaces);
		UnityEditor.EditorGUILayout.BeginHorizontal();
		if (UnityEngine.GUILayout.Button("2.A   ENABLE TARGET"))
		{
			// Once the old marker is cleared, selecting the maker lets its inspector's scene code
			// create a new one.
			BorrTargets();
			UnityEditor.Selection.activeGameObject = UnityEngine.GameObject.Find("_WPMaker");
		}
		if (UnityEngine.GUILayout.Button("2.B   DISABLE TARGET"))
		{
			BorrTargets();
			UnityEditor.Selection.activeGameObject = null;
		}
		UnityEditor.EditorGUILayout.EndHorizontal();
		UnityEngine.GUILayout.Space(Spaces);
		UnityEngine.GUILayout.TextArea(vTexto, 300);
		UnityEngine.GUILayout.Space(Spaces);
		if (UnityEngine.GUILayout.Button("4.  FINISH 'WP MAKER' (DELETE IT)."))
		{
			BorrTargets();
			BorrWPMakers();
			UnityEngine.GameObject wpMaker = UnityEngine.GameObject.Find("_WPMaker");
			UnityEditor.Selection.activeGameObject = wpMaker;
			UnityEngine.Object.DestroyImmediate(wpMaker, true);
		}
		UnityEngine.GUILayout.Label("-----------------------------------------------------------", UnityEditor.EditorStyles.boldLabel);
		UnityEngine.GUILayout.Space(Spaces);
		// The button only sets a flag; the scene switch happens in Update, outside the GUI layout
		// pass.
		if (UnityEngine.GUILayout.Button("LOAD WAYPOINT SCENE TO TEST TOOL!"))
		{
			Activar = true;
		}
		UnityEditor.EditorGUILayout.EndScrollView();
	}
	
	public virtual void Update()
	{
		if (Activar) // Reload WayPoint Scene to Test the tool.
		{
			Activar = false;
			// The scene is only opened if the user saves or discards the current changes. If they
			// cancel, nothing loads and the flag stays cleared.
			if (UnityEditor.SceneManagement.EditorSceneManager.SaveCurrentModifiedScenesIfUserWantsTo())
			{
				// The path is built under the project's Assets folder.
				UnityEditor.SceneManagement.EditorSceneManager.OpenScene(Boo.Lang.Runtime.RuntimeServices.op_Addition(UnityEngine.Application.dataPath, "/_Deos Unity Tool/Resources/WayPoints/WPMaker_Scene.unity"));
				UnityEngine.Debug.Log("WayPoint Test Scene Load it!");
			}
		}
	}
}
