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
		// finalpoints is filled only in OnDrawGizmos, so in a build it may be empty or hold the
		// serialized values.
		waypoints = vertexpoint.GetComponent<Paths>().finalpoints;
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
