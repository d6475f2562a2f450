using UnityEngine;

/// <summary>
/// Debug GUI with ad buttons whose click handlers are empty.
/// </summary>
public class testscene : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
    void OnGUI()
    {
       
        if (GUI.Button(new Rect(50, 50, 100, 100), "Banner Ad"))
        {
 
        }
        if (GUI.Button(new Rect(50, 150, 100, 100), "Instertitial Ad"))
        {

        }
        if (GUI.Button(new Rect(50, 250, 100, 100), "Leatbold Ad"))
        {

        }

    }
}
