using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Level countdown that calls GameOverMessage 2 when timeDelay seconds have passed since start,
/// excluding paused time.
/// </summary>
public class Timer : MonoBehaviour
{
	/// for resuming ......
	double start=-1;
	double startTime=-1;
	double seconds=-1;

	double start_paused_seconds = -1;
	double paused_seconds = -1;


	bool isStarted ;
	bool isPaused;
	float timeDelay;
	GameObject TimerDispaly;
	private float temp;
	public void reset(){
		isStarted=false;

		start_paused_seconds = 0;
		paused_seconds=0;
		isPaused = false;

		start=Time.timeSinceLevelLoad;
		startTime = 0;
	}

	void Start(){  TimerDispaly = GameObject.Find ("TimerText");
	}

	void Update()
	{
		if (!isStarted)
			return;
		// Shows remaining time; for example a 300-second limit with 125 elapsed displays "2 : 55".
		temp = GameController.timePerLevel - Mathf.RoundToInt ((float)seconds);
		// display code
		int mints = (int)temp / 60;
		int secs = (int)temp % 60;
		TimerDispaly.GetComponent<Text>().text = mints.ToString ()+" : "+secs.ToString ();

		// Elapsed seconds are saved every frame, so the last value remains after game over.
		PlayerPrefs.SetInt ("Seconds", Mathf.RoundToInt ((float)seconds));

        if (Toggle()) 
		{
			if (!GameController.IsGameOver) {
				GameObject.Find ("RCCMainCamera").SendMessage("GameOverMessage",2);
				PlayerPrefs.SetInt ("Seconds", Mathf.RoundToInt ((float)seconds));
			}
		}
	}

	public void Start_Timer()
	{
		// to start timer
		startTime = 0;
		seconds = 0;
		paused_seconds = 0;
		start=Time.timeSinceLevelLoad;
		isPaused = false;
		isStarted = true;

	}
	public void pause()
	{
		
		if (!isStarted)
			return;
		// to pause the timer
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	public void resume()
	{
		if (!isStarted)
			return;
		// to resume the trimer
		isPaused = false;
		// Paused durations accumulate, so elapsed time excludes every pause.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}

	public void SetTimeDuration(float t){

		// set the time duration
		this.timeDelay = t;
	}

	/// <summary>
	/// Moving the start later reduces elapsed time; passing the current time resets the timer
	/// completely.
	/// </summary>
	public void Increment(float t)
	{

		start += t; // increase the starting time
		if (start > Time.timeSinceLevelLoad)
			reset();
	}

	public void Decrement(float t)
	{
		start -= t; // decrease the starting time
		if (start < 0)
			reset();
	}

	public int  GetElapsedTime()
	{
		if (!isPaused) {
			// to show elapsed seconds
			seconds = Time.timeSinceLevelLoad - start -paused_seconds;
			return (int)seconds;

		}

		else {
			// if paused, do not update seconds
		return (int)seconds;
		}
	}
	public float GetElapsedSeconds()
	{

		if (!isPaused) {

			// to show elapsed time
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;
			return (float)seconds;
		} else {
			// if paused, do not update seconds
			return (float)seconds;

		}
	}

	// to udate the time ticking
	public bool Toggle()
	{
		if (!isPaused) {
			seconds = Time.timeSinceLevelLoad - start -paused_seconds;

			if (seconds - startTime >= timeDelay) {
				startTime = seconds;
				return true;

			}
			return false;

		}
		return false;
	}

}
