/*
 * Runs one bus mission level. It activates the bus chosen on the selection screen, parses the
 * Route text resource into a route list and shows that list in a dialog. Choosing a route through
 * SelectCurrentMission sets the cash reward and time limit, starts the shared Timer and passes the
 * route index to the bus's parking component. ScoreCalculator adds the route's cash to the running
 * total on each call. GameOverMessage ends the level, either saving cash and level progress or
 * showing the failure image. The static IsGamePaused and IsGameOver flags let other scripts, such
 * as CharacterManager, stop while the game is paused or over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{	
	public delegate void DisableGuiEvent();
	/// <summary>
	/// Invoked from GameOverMessage for IDs 1 and 2 so listeners can hide HUD parts (GameManager
	/// adds DisableObjectives). It is called directly, so it must have a subscriber before the
	/// level ends.
	/// </summary>
	public DisableGuiEvent disableguiEvent;


	public GameObject PauseButton;
	public GameObject PauseDialoge;
	public GameObject GameControls;

	public GameObject TimeGameOver;
	public GameObject ScoreGameOver;
	public GameObject GameOverDialoge;
	public GameObject GameOverImage;

	public GameObject Nextbutton;
	public GameObject gamePlayCash;
	public GameObject routeDialog;
	public Transform routeDataDisplay;

	public Text uiText;
	
	public static bool IsGamePaused;
	public static bool IsGameOver;
	
	/// <summary>
	/// Time limit of the chosen route, set in SelectCurrentMission. It is static so it can be read
	/// without a reference to this component.
	/// </summary>
	public static int timePerLevel;
	/// <summary>
	/// Cash the selected route adds on each ScoreCalculator call. It is 0 until a route is chosen.
	/// </summary>
	private int casgtoBeGiven;
	public Sprite GameOver;
	GameObject currentCar;
	/// <summary>
	/// Set only when PauseGame hid visible controls, so that Disappear re-shows them only in that
	/// case.
	/// </summary>
	bool cacheControls;

	private Button pausebutton;
	private Timer t;
	AudioSource audiosource;
	AudioClip win;
	AudioClip buttonclick;

	
	public GameObject [] Cars;
	
	/// <summary>
	/// Cash earned in this level, shown live and added to TotalReward on success.
	/// </summary>
	int perpassangeCash;
	TextAsset asset;
	List <RouteData> routeListData;
	/// <summary>
	/// One parsed line of the Route resource: its name, time limit and cash payout.
	/// </summary>
	public class RouteData{
		public string routeName;
		public int routetime;
		public int cashPerroute;
	}

	void Awake()
	{
	}
	
	void Start () 
	{
		// Runs first so that currentCar and the camera, minimap and dashboard links exist before
		// anything else uses them.
		ActiveSelectedCar ();
		routeListData = new List<RouteData> ();
		audiosource = gameObject.AddComponent<AudioSource>();		
		audiosource.rolloffMode = AudioRolloffMode.Linear;
		win = (AudioClip)Resources.Load("Sounds/win",typeof(AudioClip));
		buttonclick =  Resources.Load("Sounds/ButtonClick",typeof(AudioClip)) as AudioClip;

		// These flags are static and keep their values across scene loads, so they are reset at
		// every level start.
		IsGameOver = false;
		IsGamePaused = false;
		pausebutton = PauseButton.GetComponent<Button>();
		GameObject game = new GameObject ("Timer");
		t = game.AddComponent<Timer> ();
		// The text must be loaded before ReadDataFromFile parses it, and parsing must finish
		// before PopulateDataInTable builds the table from routeListData.
		asset = ( TextAsset ) Resources.Load( "Route", typeof(TextAsset) );
		ReadDataFromFile ();
		PopulateDataInTable ();
		adstest.Instance.HideApplovinBanner ();
		adstest.Instance.ShowPreloadInterstitial ();
	}

	/// <summary>
	/// Activates the entry of Cars named Bus plus the stored Carname (Carname 2 matches Bus2) and
	/// deactivates every other entry. If no name matches, every car is disabled and currentCar
	/// stays null.
	/// </summary>
	private void ActiveSelectedCar(){
		foreach (GameObject cars in Cars) {
			if (cars.name == "Bus"+PlayerPrefs.GetString ("Carname")) {
				currentCar = cars;
				cars.SetActive (true);
				FindObjectOfType<bl_MiniMap> ().m_Target = cars.gameObject;
				AIContoller.manager.player = cars.transform;
				FindObjectOfType<RCC_DashboardInputs> ().currentCarController = cars.GetComponent<RCC_CarControllerV3> ();
				cars.GetComponent<RCC_CarControllerV3> ().canControl = true;
				FindObjectOfType<RCC_Camera> ().SetPlayerCar (cars.gameObject);
			}else{
				cars.SetActive(false);
			}
		}
	}

	public void PauseGame () 
	{
		if(IsGameOver == false) 
		{

			// Alternates ad kinds across pauses with the tg pref. When tg is 0, a rewarded video
			// plays and tg becomes 1; on the next pause an interstitial plays and tg returns to 0.
			if (PlayerPrefs.GetInt ("tg") == 0) {
				PlayerPrefs.SetInt ("tg", 1);
				adstest.Instance.IronSourceshowRewardedVideo ();
			} else {
				PlayerPrefs.SetInt ("tg", 0);
				adstest.Instance.Show_Applovin_interstitial ();
			}

			pausebutton.interactable = false;
			PauseDialoge.SetActive(true);
			if(GameControls.activeInHierarchy) 
			{
				GameControls.SetActive(false);
				cacheControls = true;
			}
			IsGamePaused = true;
			// A timeScale of 0 freezes time-based motion. ResumeGame, RestartGame, NextButton and
			// MainMenuButton each set it back to 1.
			Time.timeScale = 0;
		}
	}
	
	public void ResumeGame () 
	{
		pausebutton.interactable = true;
		Time.timeScale = 1;
		Disappear ();
	}
	/// <summary>
	/// Hides the pause dialog, restores the controls if they were cached and clears the pause flag.
	/// </summary>
	void Disappear(){
		PauseDialoge.SetActive(false);
		if(cacheControls) 
		{
			GameControls.SetActive(true);
		}
		cacheControls = false;
		IsGamePaused = false;
	}
	
	public void RestartGame () 
	{
		audiosource.PlayOneShot (buttonclick);
		adstest.Instance.ShowChartBoost ();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void NextButton(){
		audiosource.PlayOneShot (buttonclick);
		// FTG set to 1 makes LevelSelection show an interstitial on the next level pick; that
		// screen then clears it.
		PlayerPrefs.SetInt ("FTG", 1);
		adstest.Instance.ShowApplovinBanner ();
		RateUSDialog.UpdatePrefs ();
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}
	
	public void MainMenuButton () 
	{
		audiosource.PlayOneShot (buttonclick);
		PlayerPrefs.SetInt ("FTG", 1);
		adstest.Instance.ShowChartBoost ();
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
	Timer createTimer(int time) 
	{
		t.SetTimeDuration (time);
		t.Start_Timer ();
		return t;
	}
	
	/// <summary>
	/// ID 1 is success and ID 2 is failure. Both stop the timer, notify listeners and hide the
	/// controls. For any ID, including unknown ones, the bus loses control and its handbrake is
	/// fully applied.
	/// </summary>
	public void GameOverMessage (int messageID) 
	{	
		if(messageID == 1)
		{
			IsGameOver = true;
			t.pause();
			disableguiEvent();
			Createdialoge(null);
			GameControls.SetActive(false);
		}
		if(messageID == 2)
		{
			IsGameOver = true;
			t.pause();
			disableguiEvent();
			Createdialoge(GameOver);
			GameControls.SetActive(false);
		}
		currentCar.GetComponent<RCC_CarControllerV3>().canControl = false;
		currentCar.GetComponent<RCC_CarControllerV3>().handbrakeInput = 1;
	}

	/// <summary>
	/// A null sprite means success: the dialog shows the Seconds pref and this level's cash, adds
	/// that cash to TotalReward and may raise level progress. Any sprite means failure: the dialog
	/// shows the saved TotalReward and the GameOver sprite, with no Next button. In both cases the
	/// dialog appears two seconds later through GiveDelay.
	/// </summary>
	void Createdialoge(Sprite obj){
		if (obj == null) {
			Invoke ("GiveDelay", 2f);
			TimeGameOver.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Seconds").ToString () + " Sec";
			ScoreGameOver.GetComponent<Text> ().text = perpassangeCash.ToString ();
			PlayerPrefs.SetInt ("TotalReward", PlayerPrefs.GetInt ("TotalReward") + perpassangeCash);

			// Progress only rises. For example, finishing build index 4 with levels at 2 sets
			// levels to 3; replaying an earlier scene leaves levels unchanged.
			if (PlayerPrefs.GetInt ("levels",1) <= Application.loadedLevel-2) {
				PlayerPrefs.SetInt ("levels",Application.loadedLevel-1);
			}
				
			// A Next button is offered only for scenes below build index 7.
			if (Application.loadedLevel < 7) {
				Nextbutton.SetActive (true);
			}else{
				Nextbutton.SetActive(false);
			}
		} else {
			Invoke ("GiveDelay", 2f);
			TimeGameOver.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Seconds").ToString () + " Sec";
			ScoreGameOver.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalReward").ToString ();
			GameOverImage.GetComponent<Image> ().sprite = GameOver;
			Nextbutton.SetActive(false);
		}
	}

	/// <summary>
	/// Called by name through Invoke, two seconds after Createdialoge.
	/// </summary>
	void GiveDelay(){
		GameOverDialoge.SetActive (true);
		StartCoroutine (adstest.Instance.Show_unity_videoAd ());
	}

	public void ScoreCalculator(){
		perpassangeCash += casgtoBeGiven;
		gamePlayCash.GetComponent<Text> ().text = perpassangeCash.ToString ();
	}
	/// <summary>
	/// Each non-blank line is split on commas into key=value pairs. The keys Route, Time and Cash
	/// fill the matching fields, and other keys are ignored. For example,
	/// Route=City,Time=120,Cash=500 gives the name City, a time of 120 and a cash value of 500. A
	/// missing key leaves its field at its default.
	/// </summary>
	void ReadDataFromFile(){
		string textdata = asset.ToString ();
		string[] items = textdata.Split ('\n');
		foreach (string it in items) {
			if (it.Trim () == string.Empty)
				continue;
			string[] values = it.Split (',');
			RouteData data = new RouteData ();
			for (int i = 0; i < values.Length; i++) {
				string[] valueDected = values [i].Split ('=');
				for (int j = 0; j < valueDected.Length; j++) {
					if (valueDected [j].CompareTo ("Route") == 0) {
						data.routeName = valueDected [j + 1].Trim ().ToString ();
					} else if (valueDected [j].CompareTo ("Time") == 0) {
						data.routetime = System.Convert.ToInt32 (valueDected [j + 1].Trim ().ToString ());
					} else if (valueDected [j].CompareTo ("Cash") == 0) {
						data.cashPerroute = System.Convert.ToInt32 (valueDected [j + 1].Trim ().ToString ());
					}
				}
			}
			routeListData.Add (data);
		}
	}

	void PopulateDataInTable(){
		foreach (RouteData data in routeListData) {
			// Time and cash cells are added for every route; the name cell is added only when the
			// name is not empty.
			if (data.routeName != string.Empty) {
				Text nameUI = Instantiate (uiText);
				nameUI.transform.SetParent (routeDataDisplay.transform, false);
				nameUI.text = data.routeName;
			}
			Text timeUI = Instantiate (uiText);
			timeUI.transform.SetParent (routeDataDisplay.transform, false);
			timeUI.text = data.routetime.ToString();
			Text cashUI = Instantiate (uiText);
			cashUI.transform.SetParent (routeDataDisplay.transform, false);
			cashUI.text = data.cashPerroute.ToString();
		}
	}

	/// <summary>
	/// missionID indexes routeListData in file order, so the first non-blank line of Route is
	/// mission 0. The timer starts with that route's time, and the parking component receives the
	/// same index after its setup calls.
	/// </summary>
	public void SelectCurrentMission(int missionID){
		casgtoBeGiven = routeListData[missionID].cashPerroute;
		timePerLevel = routeListData[missionID].routetime;
		createTimer (timePerLevel);
		routeDialog.gameObject.SetActive (false);
		currentCar.GetComponent<parking>().PerformInitialTasks();
		currentCar.GetComponent<parking>().PerformInBusTask();
		currentCar.GetComponent<parking> ().SetDropStopOnDistanceBase_number = missionID;
	}
	public void ShowRoutesInfo(){
		routeDialog.gameObject.SetActive (true);
	}
}
