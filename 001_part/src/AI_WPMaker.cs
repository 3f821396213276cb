/*
 * A component that only holds serialized fields: an int, a float and a string.
 */
using System;
[System.Serializable]
public class AI_WPMaker : UnityEngine.MonoBehaviour
{
	public int vNameWP;
	
	public float vAutoHeight;
	
	public string vNameEnemyAI;
}
