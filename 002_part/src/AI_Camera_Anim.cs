using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AI_Camera_Anim : MonoBehaviour {

	public int FpsRecordSpeed = 30;

	void Start () {
		// Game time advances exactly 1/FpsRecordSpeed s per frame (1/30 s by default), whatever
		// the real frame time, so recorded frames stay evenly spaced.
		Time.captureFramerate = FpsRecordSpeed;
	}

	private void Deo_StopAnimationClip() {
		// Ends Play mode in the editor.
#if UNITY_EDITOR
		EditorApplication.isPlaying = false;	
#endif
	}
}
