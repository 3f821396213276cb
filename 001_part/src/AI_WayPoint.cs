using System;
[System.Serializable]
public class AI_WayPoint : UnityEngine.MonoBehaviour
{
	public float ChaHeightPivot;
	
	public virtual void Start()
	{
		// Waypoints are made above the ground: stand ChaHeightPivot above what lies straight below.
		UnityEngine.RaycastHit raycastHit;
		if (UnityEngine.Physics.Raycast(new UnityEngine.Ray(transform.position, UnityEngine.Vector3.down), out raycastHit))
		{
			transform.position = raycastHit.point + new UnityEngine.Vector3(0, ChaHeightPivot, 0);
		}
	}
}
