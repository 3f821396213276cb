/*
 * Custom inspector and scene-view helper for AI_WPMaker objects. The inspector reads and writes
 * three target members by name at runtime (vNameWP, vAutoHeight, vNameEnemyAI), so their types are
 * only checked when the calls run. OnSceneGUI first places a "_Target" marker tied to the scene
 * camera. It then reads the C and V key-up events, casts a ray through the centre of the view, and
 * spawns a waypoint or character prefab at the hit point, using those same target values for
 * naming and height.
 */
using System;
[System.Serializable]
[UnityEditor.CustomEditor(typeof(AI_WPMaker))]
public class Deos_WP_Insp : UnityEditor.Editor
{
	/// <summary>
	/// Starts at 0, so the first OnSceneGUI call builds the marker; it is then set to 1 so later
	/// calls skip that step.
	/// </summary>
	public int TargetNum;
	
	public UnityEngine.GameObject TargetGO;
	
	public UnityEngine.GameObject SelectGObj;
	
	public override void OnInspectorGUI()
	{
		UnityEditor.EditorGUILayout.LabelField(string.Empty, string.Empty);
		UnityEditor.EditorGUILayout.LabelField("WAYPOINTS SETTINGS:");
		UnityEditor.EditorGUILayout.LabelField(string.Empty, string.Empty);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(target, "vNameWP", UnityEditor.EditorGUILayout.IntField("Waypoint Name", Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(target, "vNameWP"))));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(target, "vAutoHeight", UnityEditor.EditorGUILayout.FloatField("Auto Height", Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityScript.Lang.UnityRuntimeServices.GetProperty(target, "vAutoHeight"))));
		UnityEditor.EditorGUILayout.LabelField(string.Empty, string.Empty);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(target, "vNameEnemyAI", UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEditor.EditorGUILayout), "TextField", new object[] { "Character Name", UnityScript.Lang.UnityRuntimeServices.GetProperty(target, "vNameEnemyAI") }, typeof(UnityEngine.MonoBehaviour)));
		// Marks the target dirty only when a field was edited this pass, so the new values are
		// kept and saved with the scene.
		if (UnityEngine.GUI.changed)
		{
			UnityEditor.EditorUtility.SetDirty(target);
		}
	}
	
	/// <summary>
	/// Destroys every loaded GameObject named "_Target". Because it runs before a marker is
	/// created, only one marker is left.
	/// </summary>
	public virtual void BorrarTarget()
	{
		foreach (UnityEngine.GameObject gameObject in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)))
		{
			if (gameObject.name == "_Target")
			{
				UnityEngine.Object.DestroyImmediate(gameObject);
			}
		}
	}
	
	public virtual void OnSceneGUI()
	{
		if (TargetNum <= 0)
		{
			BorrarTarget();
			// The marker prefab is created at the scene camera's position and rotation, so it
			// starts out lined up with the view.
			TargetGO = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WayPoints/Target_Prefab"), UnityEngine.Camera.current.transform.position, UnityEngine.Camera.current.transform.rotation);
			TargetGO.name = "_Target";
			// Looks the marker up again by name, after the previous copies were removed.
			SelectGObj = UnityEngine.GameObject.Find("_Target");
			// Moves the marker 1 unit along its own forward axis, which matches the camera's
			// facing. Parenting it to the camera then keeps it at that spot in front of the view
			// as the camera moves.
			SelectGObj.transform.Translate(UnityEngine.Vector3.forward * 1);
			SelectGObj.transform.parent = UnityEngine.Camera.current.transform;
			TargetNum = 1;
		}
		if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyUp && UnityEngine.Event.current.keyCode == UnityEngine.KeyCode.C)
		{
			// Viewport (0.5, 0.5) is the centre of the scene view, where the marker sits.
			UnityEngine.Ray ray = UnityEngine.Camera.current.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0));
			UnityEngine.RaycastHit raycastHit;
			if (UnityEngine.Physics.Raycast(ray, out raycastHit))
			{
				// The waypoint is raised 10 units above the hit point; a hit at (5, 0, 2) gives
				// (5, 10, 2).
				UnityEngine.Object waypoint = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WayPoints/Prefab_WayPoint"), raycastHit.point + new UnityEngine.Vector3(0, 10, 0), UnityEngine.Quaternion.identity);
				// Copies the inspector's Auto Height into the new waypoint's
				// AI_WayPoint.ChaHeightPivot.
				Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityScript.Lang.UnityRuntimeServices.Invoke(waypoint, "GetComponent", new object[] { "AI_WayPoint" }, typeof(UnityEngine.MonoBehaviour)), "ChaHeightPivot", UnityScript.Lang.UnityRuntimeServices.GetProperty(target, "vAutoHeight"));
				// With vNameWP = 3 this yields "Deos Waypoint_3"; a non-string result is coerced
				// before the cast below.
				object waypointName = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Deos Waypoint_", UnityScript.Lang.UnityRuntimeServices.GetProperty(target, "vNameWP"));
				if (!(waypointName is string))
				{
					waypointName = Boo.Lang.Runtime.RuntimeServices.Coerce(waypointName, typeof(string));
				}
				waypoint.name = (string)waypointName;
				UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("WayPoint Created on: ", raycastHit.transform.name));
			}
			else
			{
				UnityEngine.Debug.Log("No mesh detected to insert Waypoint!");
			}
		}
		if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyUp && UnityEngine.Event.current.keyCode == UnityEngine.KeyCode.V)
		{
			UnityEngine.Ray ray = UnityEngine.Camera.current.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0));
			UnityEngine.RaycastHit raycastHit;
			if (UnityEngine.Physics.Raycast(ray, out raycastHit))
			{
				// The character is placed 1 unit above the hit point and named from the Character
				// Name field, coerced to a string if needed.
				UnityEngine.Object character = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WayPoints/Prefab_Character"), raycastHit.point + new UnityEngine.Vector3(0, 1, 0), UnityEngine.Quaternion.identity);
				object characterName = UnityScript.Lang.UnityRuntimeServices.GetProperty(target, "vNameEnemyAI");
				if (!(characterName is string))
				{
					characterName = Boo.Lang.Runtime.RuntimeServices.Coerce(characterName, typeof(string));
				}
				character.name = (string)characterName;
				UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Character Created on: ", raycastHit.transform.name));
			}
			else
			{
				UnityEngine.Debug.Log("There's no any mesh in the target to insert it!");
			}
		}
	}
}
