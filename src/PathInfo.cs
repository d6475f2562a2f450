using UnityEngine;

/// <summary>
/// Draws the route on the map with a line renderer through the Paths waypoints.
/// </summary>
public class PathInfo : MonoBehaviour 
{
	public Transform vertexpoint;
	[HideInInspector]
	public Transform[] waypoints;
	// Use this for initialization

	public LineRenderer linerenderer;

	void Start () 
	{
		// The points under vertexpoint; Paths fills finalpoints only in OnDrawGizmos, which a build
		// never runs.
		waypoints = System.Array.FindAll (vertexpoint.GetComponentsInChildren<Transform> (), point => point != vertexpoint);
		ShowLevelPathOnMap();
		
	}

	public void ShowLevelPathOnMap()
	{
		linerenderer.positionCount = waypoints.Length;
		for (int i = 0; i < waypoints.Length; i++) 
		{
			linerenderer.SetPosition(i,waypoints[i].position);
		}
	}
	

}
