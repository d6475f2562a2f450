using UnityEngine;

/// <summary>
/// Holds an integer tag set in the inspector.
/// </summary>
public class Tags : MonoBehaviour 
{
	public int Tag;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
