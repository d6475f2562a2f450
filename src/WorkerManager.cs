/*
 * Sends the workers at a stop toward bus seats and tells the bus when all are done. The coroutine
 * hands each worker the path points and a seat, two seconds apart, and registers this manager.
 * Each finishing worker calls Set_Who_Isfinished, and the last call schedules ResetAll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorkerManager : MonoBehaviour 
{
	public Workers [] workers;
	 public Transform workerspaths;
	private Transform [] paths;
	int currentworker=0;

	public parking _parkingRef;

	int finished = 0;

	// Use this for initialization
	void Start () 
	{
		finished = 0;
	}

	// Update is called once per frame
	void Update () 
	{

	}

	public IEnumerator WiatforeachWorker(GameObject temp,List<Transform> seats)
	{
		workerspaths = temp.transform;
		paths = new Transform[workerspaths.childCount];
		for (int i = 0; i < workerspaths.childCount; i++) {
			paths [i] = workerspaths.GetChild (i);
		}
		while (currentworker < workers.Length) 
		{
				yield return new WaitForSeconds (2f);

				workers [currentworker].Get_paths (paths);
				workers [currentworker].isseated = false;
				workers [currentworker].Set_animator_Walk ();
				workers [currentworker].transform.SetParent (_parkingRef.transform, true);
				// Worker n takes seats[n], so seats needs at least as many entries as workers.
				workers [currentworker].Set_worker_Position = seats [currentworker];
				workers [currentworker].GetComponent<Workers> ().Set_Instance (this);
				currentworker++;
		}
	}

	public void Set_Who_Isfinished()
	{
		finished++;
		// The equality test fires only once, and clearing the reference stops any later reset from
		// being scheduled.
		if (finished == workers.Length) {
			_parkingRef.Invoke ("ResetAll", 1f);
			_parkingRef = null;
		}
	}

	public void SetInstance(parking p)
	{
		_parkingRef = p;
	}
}
