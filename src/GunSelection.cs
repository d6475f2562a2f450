/*
 * Bus selection screen. Arrow buttons cycle through Cars and show one at a time, and Update
 * redraws the price, cash, spec bars and lock overlay every frame from the current index. Prefs
 * hold ownership as Car plus index set to 1, cash as TotalReward, and the chosen bus as Carname.
 * Carname is stored as the index plus one, which the level scene uses to find BusN. A locked bus
 * can be bought with cash, buying productID unlocks every bus, and a finished rewarded ad adds
 * 1000 cash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GunSelection : MonoBehaviour
{
	public GameObject[] Cars;
	public GameObject[] Specs;
	int Currentindex;
	bool IscurrentGunLocked;
	private int Totalscore;
	private int[] gunPoints;
	private int[,] carspecs;
	public AudioClip buttonClick;
	public Transform levellock;
	public Text carselectiontext;
	public Text totalcashyouhave;
	public Transform loading;
	public Transform notHaveCash;
	public Transform unlockAllBuses;
	public GameObject mainPanal;
	public GameObject misc;
	/// <summary>
	/// Mirrors Currentindex after each arrow press and indexes gunPoints, carspecs and the Car
	/// prefs.
	/// </summary>
	private int temp = 0;
	public string productID;

	void Start()
	{
		Purchaser.Instance.InitInapp (productID);
		if (PlayerPrefs.GetInt ("Unlocked_buses") == 1) {
			unlockAllBuses.gameObject.SetActive(false);
		}
		temp = 0;
		Time.timeScale = 1;
		Totalscore = PlayerPrefs.GetInt ("TotalReward");
		// One price per bus index: the first bus is free, the second costs 1500 and the third
		// costs 2500.
		gunPoints = new int[]{ 0, 1500, 2500};
		// Rows are Specs groups and columns are bus indices; each value is how many bars light up.
		// For example, row 1 for bus 2 lights 7 bars.
		carspecs = new int[,]{{3,5,6},
								{5,6,7},
								{7,8,8},
								{2,4,9}};
		IscurrentGunLocked = false;
		Currentindex = 0;

		// Bus 0 is marked as owned on every start.
		PlayerPrefs.SetInt ("Car"+temp, 1);
		LeanTween.move (mainPanal.GetComponent<RectTransform> (), new Vector3 (0, 0, 0), 0.7f).setOnComplete(
			()=>{
				LeanTween.scale (mainPanal.GetComponent<RectTransform> (), new Vector3 (1.0f, 1.0f, 1.0f), 0.6f).setEase(LeanTweenType.easeSpring);
			});
		LeanTween.move (misc.GetComponent<RectTransform> (), new Vector3 (0, 0, 0), 0.7f).setOnComplete(
			(object obj)=>{
				LeanTween.scale (misc.GetComponent<RectTransform> (), new Vector3 (1.0f, 1.0f, 1.0f), 0.6f).setEase(LeanTweenType.easeSpring);
			});

		// This assigns rather than adds, so it replaces any handler another screen set on
		// Purchaser.
		Purchaser.Instance.PurchaseDoneEvent = (string temp) =>{
			if(temp == productID){
				unlockAllBuses.gameObject.SetActive(false);
				PlayerPrefs.SetInt("Unlocked_buses",1);
				for(int i=0;i<Cars.Length;i++){
					PlayerPrefs.SetInt("Car"+i,1);
				}
			}
		};
		
		unlockAllBuses.GetComponent<Button> ().onClick.AddListener (() => {
			Purchaser.Instance.BuyNonConsumable();
		});
	}

	void Update ()
	{
		carselectiontext.text = gunPoints[temp].ToString();
		totalcashyouhave.text = Totalscore.ToString ();
		for (int i=0;i<Specs.Length;i++){
			for(int j=0;j<Specs [i].transform.childCount;j++){
				// Child j is shown when j is below the group's value; with a value of 5, children
				// 0 to 4 show.
				if(j<carspecs[i,temp]){
					Specs[i].transform.GetChild(j).gameObject.SetActive(true);
				}else{
					Specs[i].transform.GetChild(j).gameObject.SetActive(false);
				}
			}
		}
		// An owned bus clears the lock flag that SelectButton and the overlay read.
		if (PlayerPrefs.GetInt ("Car"+temp) == 1) {
			IscurrentGunLocked = false;
			PlayerPrefs.SetString("Carname",(Currentindex+1).ToString());
		}else{
			IscurrentGunLocked = true;
		}
		levellock.gameObject.SetActive (IscurrentGunLocked);
	}

	public void RightButtonClicked ()
	{

		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
		Cars [Currentindex].gameObject.SetActive (false);
		// Wraps around, so pressing right on the last bus returns to index 0.
		if (Currentindex < Cars.Length - 1) {
			Currentindex++;
			
		} else {
			Currentindex = 0;
		}
		Cars [Currentindex].gameObject.SetActive (true);
		PlayerPrefs.SetString("Carname",(Currentindex+1).ToString());
		temp = Currentindex;

	}

	public void LeftButtonClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
		Cars [Currentindex].gameObject.SetActive (false);
		if (Currentindex >= 1) {
			Currentindex--;
			
		} else {
			Currentindex = Cars.Length - 1;
		}

		Cars [Currentindex].gameObject.SetActive (true);
		PlayerPrefs.SetString("Carname",(Currentindex+1).ToString());
		temp = Currentindex;
	}

	public void SelectButton ()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
		// An owned bus loads scene SelectedLevel plus 2, the offset that LevelSelection's stored
		// value expects; a locked bus goes to a purchase attempt instead.
		if (IscurrentGunLocked == false) {
			loading.gameObject.SetActive(true);
			adstest.Instance.IronSourceshowRewardedVideo ();
			SceneManager.LoadScene(PlayerPrefs.GetInt("SelectedLevel")+2);
		} else {
			CheckLocked(temp);
		}
		
	}
	
	public void BackButton ()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
		SceneManager.LoadScene (1);
		
	}
	public void BuyButton(){
		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
		CheckLocked (Currentindex);
	}
	/// <summary>
	/// Spends the price if there is enough cash; for example, 2000 cash buys bus 1 and leaves 500.
	/// Otherwise it shows the not-enough-cash panel. Totalscore is re-read from prefs so the
	/// display matches the stored value.
	/// </summary>
	void CheckLocked(int current){
		if (Totalscore >= gunPoints [current]) {
			PlayerPrefs.SetInt ("TotalReward", PlayerPrefs.GetInt ("TotalReward") - gunPoints [current]);
			Totalscore = PlayerPrefs.GetInt ("TotalReward");
			PlayerPrefs.SetInt ("Car" + current, 1);
			
		} else {
			notHaveCash.gameObject.SetActive(true);
		}
	}
	public void WatchVideoEarnCash ()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonClick);
		notHaveCash.gameObject.SetActive (false);
		StartCoroutine(adstest.Instance.ShowRewardedAd (CallBack));
	}

	/// <summary>
	/// Only a fully watched ad adds the 1000 cash; skipped or failed results add nothing.
	/// </summary>
	void CallBack(UnityEngine.Advertisements.ShowResult result){
		if (result == UnityEngine.Advertisements.ShowResult.Finished) {
			PlayerPrefs.SetInt ("TotalReward", PlayerPrefs.GetInt ("TotalReward") + 1000);
			Totalscore = PlayerPrefs.GetInt ("TotalReward");
		}
	}
}
