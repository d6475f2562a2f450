/*
 * Runs the bus's stop logic. Each frame it ends the game below y = -6, adds the distance moved to
 * the dashboard, and raycasts down to find the bus stopped squarely over one of Targets. Stopping
 * freezes the body and hides the controls. A Pick stop shows route info, and a Drop stop either
 * ends the level or resets. ResetAll reverses the door animation, activates the next target and
 * restores control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class parking : MonoBehaviour 
{
	public GameObject[] Targets;
	public List<Transform> seatPosition;
	private List<Transform> currentSeats;
	RaycastHit hit; 
	public bool parked;
	public GameObject Controls;
	public int Totaltargets;

	int counter=0;
	GameObject current;
	int[] objectiveperlevel;
	int objectivecounter;
	public GameObject Repairing;
	bool repairingDone;
	public Action<int,int> setinfo;

	RCC_CarControllerV3 rccar;
	RCC_Camera rcCamera;
	public string animationName;
	RCC_UIDashboardDisplay rcdash;

	double distanceCovered = 0;
	Vector3 startpos;
	float totalSeats;

	public int SetDropStopOnDistanceBase_number { get; set; }
	int stationState=0;

	GameController gamecontroller;

	// Use this for initialization
	void OnEnable()
	{
		startpos = transform.position;
		parked = false;
		repairingDone = false;
		rccar = GetComponent<RCC_CarControllerV3>();

		rcCamera = GameObject.Find("RCCMainCamera").GetComponent<RCC_Camera>();
		gamecontroller = rcCamera.GetComponent<GameController>();
		rcdash = FindObjectOfType<RCC_UIDashboardDisplay>();
	}

	void Start()
	{
		objectiveperlevel = new int[] { 3, 2, 2, 3, 3, 4, 4, 4, 4, 4 };
		// The array is indexed by scene index minus 3, so scene 3 needs 3 objectives and scene 12
		// needs 4. Other scene indices fall outside the array.
		objectivecounter = objectiveperlevel[Application.loadedLevel - 3];
		counter = 0;
		totalSeats = seatPosition.Count;
	}

	void Update()
	{
		stationState = 0;
		if (transform.position.y < -6f && !GameController.IsGameOver)
		{
			gamecontroller.GameOverMessage(2);
		}
		DistanceCovered();
		if (!GameController.IsGameOver && !GameController.IsGamePaused)
		{
			for (int i = 0; i < Targets.Length; i++)
			{
				if (Physics.Raycast(transform.position, -Vector3.up, out hit, 20))
				{
					if (hit.collider.transform.parent != null && hit.collider.transform.parent.gameObject == Targets[i])
					{
						if (!GameController.IsGameOver)
						{
							// A dot product above 0.9 means the bus faces within about 26 degrees
							// of the stop's direction.
							if (Vector3.Dot(transform.forward, hit.collider.transform.parent.transform.forward) > 0.9f)
							{
								if (rccar.speed < 1)
								{
									if (Targets[i].tag.Contains(hit.collider.transform.parent.tag))
									{
										// Once parked, Update returns here, so no stop is detected
										// again until ResetAll clears the flag.
										if (parked)
											return;
										else
										{
											current = Targets[i];
											StartStop = true;
											Controls.SetActive(false);
											CurrentTag(current);
											parked = true;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	void CurrentTag(GameObject selectedobject)
	{
		switch (selectedobject.transform.tag)
		{
			case "Drop":
				current.gameObject.SetActive(false);
				// counter counts completed ResetAll cycles. A Drop reached after at least one stop
				// scores and ends the level, while an earlier Drop reports and resets after 3
				// seconds.
				if (counter>0) {
					GameObject.Find("RCCMainCamera").GetComponent<GameController>().ScoreCalculator();
					GameObject.Find("RCCMainCamera").GetComponent<GameController>().GameOverMessage (1);
				} else {
					setinfo (3, 0);
					GameObject.Find("RCCMainCamera").GetComponent<GameManager>().Resetallpanels(false);
					Invoke("ResetAll", 3f);

				}
				break;

			case "Pick":
				gamecontroller.ShowRoutesInfo();
				break;
		}
	}

	public void ResetAll()
	{
		if (!GameController.IsGameOver && !GameController.IsGamePaused)
		{
			parked = false;
			rcCamera.SetIndSideCameraView();
			// Setting speed to -1 and time to the clip length plays the door animation backwards
			// from its end.
			GetComponent<Animation>()[animationName].speed = -1;
			GetComponent<Animation>()[animationName].time = GetComponent<Animation>()[animationName].length;
			GetComponent<Animation>().Play();
			// Cancels any pending scheduled call so the reset doesn't run twice.
			CancelInvoke("ResetAll");
			counter++;
			current.gameObject.SetActive(false);
			for (int i = 1; i < Targets.Length; i++)
			{
				// Activates Targets[SetDropStopOnDistanceBase_number + 1], so a value of 2 picks
				// Targets[3]. If that index doesn't exist, current stays on the hidden stop.
				if (i == SetDropStopOnDistanceBase_number + 1)
				{
					current = Targets[i];
					Targets[i].gameObject.SetActive(true);
				}
			}
			Controls.SetActive(true);
			StartStop = false;
		}
	}

	void DisableRepairing()
	{
		Repairing.SetActive(false);
		repairingDone = false;
	}

	public bool StartStop
	{
		set
		{
			GetComponent<RCC_CarControllerV3>().gasInput = 0;
      transform.GetComponent<Rigidbody>().isKinematic = value;
		}
	}

	void CreateSeatCapacity()
	{
		currentSeats = new List<Transform>();
		for (int i = 0; i < 2; i++)
		{
			currentSeats.Add(seatPosition[i]);
		}
		int j = 0;
		int c = 0;
		// Removes the two taken seats from the pool. With [A,B,C], A and then B match the head and
		// are removed, leaving [C]. With exactly two seats, the list empties and the loop breaks.
		while (currentSeats[c] == seatPosition[j])
		{
			seatPosition.Remove(currentSeats[c]);
			if (seatPosition.Count == 0)
				break;
			c++;
			if (c >= currentSeats.Count)
			{
				c = 0;
			}
		}
	}

	void DistanceCovered()
	{
		float val = Vector3.Distance(transform.position, startpos);
		// startpos moves every frame, so this sums the path length; moving 12 units adds 0.012,
		// and the display rounds to one decimal.
		distanceCovered += val / 1000f;
		rcdash.showDistanceText(Math.Round(distanceCovered, 1));
		startpos = transform.position;
	}

	public void PerformInitialTasks()
	{
		rcCamera.SetOutSideCameraView();
		GetComponent<Animation>()[animationName].speed = 1;
		GetComponent<Animation>().Play();
	}

	public void PerformInBusTask()
	{
		// With two free seats, two workers board and one objective is used up, and the reset comes
		// later through the WorkerManager. With fewer seats, the stop reports and resets itself
		// after 3 seconds.
		if (seatPosition.Count >= 2)
		{
			CreateSeatCapacity();
			StartCoroutine(current.GetComponent<WorkerManager>().WiatforeachWorker(GetComponentInChildren<Paths>().gameObject, currentSeats));
			current.GetComponent<WorkerManager>().SetInstance(this);
			objectivecounter--;
			if (objectivecounter <= 0)
			{
				setinfo(0, 0);
				GameObject.Find("RCCMainCamera").GetComponent<GameManager>().Resetallpanels(false);
			}
			else
			{
				setinfo(1, 2);
				GameObject.Find("RCCMainCamera").GetComponent<GameManager>().Resetallpanels(true);
			}
		}
		else
		{
			setinfo(0, 0);
			GameObject.Find("RCCMainCamera").GetComponent<GameManager>().Resetallpanels(false);
			Invoke("ResetAll", 3f);
		}
	}
}
