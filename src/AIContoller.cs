using UnityEngine;

/// <summary>
/// Holds the player's bus for the level; GameController hands it over through the static manager.
/// </summary>
public class AIContoller : MonoBehaviour
{
	public static AIContoller manager;
	public Transform player;

	void Awake()
	{
		manager = this;
	}
}
