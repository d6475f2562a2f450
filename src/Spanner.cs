using UnityEngine;

/// <summary>
/// Empty behaviour; it only marks objects by component.
/// </summary>
public class Spanner : MonoBehaviour 
{

    // Use this for initialization
    void Start () 
	{	
	}
}
