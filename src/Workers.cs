/*
 * Moves a worker along waypoint transforms and then seats it. After Start, callers supply the
 * waypoints, seat and manager and clear isseated. At the last waypoint it snaps to the seat and
 * notifies the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Workers : MonoBehaviour {

	ArrayList workerPaths;
	Animator animator;
	public float speed; 
	public float stairPos;	
	int currentIndex;
	public bool isseated;
	Transform seatedworker;
	WorkerManager workermanager;

	private void Start () {
		// The list is made here, so Get_paths only works once Start has run.
		workerPaths = new ArrayList (2);
		animator = GetComponent<Animator> ();
		currentIndex = 0;
		isseated = true;
	}

	private void Update () {
		if (isseated == false) {
			transform.position = Vector3.MoveTowards (transform.position, ((Transform)workerPaths [currentIndex]).position, speed * Time.deltaTime);
			// Keeps its own height so that it turns only around the vertical axis.
			transform.LookAt (new Vector3 (((Transform)workerPaths [currentIndex]).position.x, transform.position.y, ((Transform)workerPaths [currentIndex]).position.z));

			if (Vector3.Distance (transform.position, ((Transform)workerPaths [currentIndex]).position) < 0.3f) {
				// Within 0.3 units a waypoint counts as reached; with three waypoints, reaching
				// index 2 seats the worker.
				if (currentIndex < workerPaths.Count - 1) {
					currentIndex++;
				} else {
					isseated = true;
					transform.localPosition = Set_worker_Position.localPosition;
					transform.localRotation = Set_worker_Position.localRotation;
					animator.SetTrigger ("HaveSeat");
					workermanager.Set_Who_Isfinished ();
					// Dropping this script and the collider stops all further walking.
					Destroy (this);
					Destroy(GetComponent<CapsuleCollider>());
				}
			}
		}
	}

	public void Set_animator_Walk() {
		animator.SetFloat ("IdleToWalk", 0.7f);
	}

	public Transform Set_worker_Position {
		get {
			return seatedworker;
		}set {
			seatedworker = value;
		}
	}

	public void Set_Instance(WorkerManager wm) {
		workermanager = wm;
	}

	public void Get_paths(Transform[] t) {
		workerPaths.AddRange (t);
	}
}
