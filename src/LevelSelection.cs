/*
 * Level selection screen. The levels pref counts unlocked level buttons (default 1), and
 * CheckLocked hides that many lock overlays from the start of locks. Load_selected stores
 * SelectedLevel for an unlocked button and opens the bus selection scene. Buying productID unlocks
 * every level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour 
{
	public Transform [] locks;
	public Transform loading;
	public Transform levelPanals;
	public AudioClip click;
	int currentlevel;
	GameObject previous;
	GameObject current;
	public GameObject unlockedLevelButton;
	public string productID;

	int totalunlockedlevels;

	void Start()
	{
		Purchaser.Instance.InitInapp (productID);
		if (PlayerPrefs.GetInt ("Levels_unlocked") == 1) {
			unlockedLevelButton.gameObject.SetActive(false);
		}
		AudioListener.volume = 1;
		totalunlockedlevels = PlayerPrefs.GetInt ("levels",1);
		CheckLocked (totalunlockedlevels);
		LeanTween.move (levelPanals.GetComponent<RectTransform> (),new Vector3(0f,0f,0f),1.5f).setEase(LeanTweenType.easeSpring);
		Purchaser.Instance.PurchaseDoneEvent = (string temp) =>{
			if(temp == productID){
				// The loop leaves levels equal to locks.Length, the count of all buttons.
				for(int i = 0; i<locks.Length;i++){
					PlayerPrefs.SetInt("levels",(i+1));
				}
				totalunlockedlevels = PlayerPrefs.GetInt("levels",1);
				PlayerPrefs.SetInt("Levels_unlocked",1);
				unlockedLevelButton.gameObject.SetActive(false);
				CheckLocked(totalunlockedlevels);
			}
		};

		unlockedLevelButton.GetComponent<Button> ().onClick.AddListener (() => {
			Purchaser.Instance.BuyNonConsumable();
		});
	}
	void Update () 
	{

	}

	public void Load_selected (int currentlevel) 
	{
		GetComponent<AudioSource> ().PlayOneShot (click);
		// A button is playable only when its index is below the unlocked count; with levels at 3,
		// buttons 0 to 2 work. For example, button 1 from build index 1 stores 2, and the bus
		// screen later loads 2 plus 2, which is 4.
		if(totalunlockedlevels> currentlevel)
			{
			PlayerPrefs.SetInt("SelectedLevel",currentlevel+ SceneManager.GetActiveScene().buildIndex);
			if(PlayerPrefs.GetInt("FTG")==1){
				adstest.Instance.Show_Applovin_interstitial ();
				PlayerPrefs.SetInt ("FTG", 0);
			}
			loading.gameObject.SetActive(true);
			Application.LoadLevel (2);
			}
	}

	public void Button_OK ()
	{
		GetComponent<AudioSource> ().PlayOneShot (click);
		SceneManager.LoadScene(currentlevel+ SceneManager.GetActiveScene().buildIndex+1);
		loading.gameObject.SetActive(true);
	}

	public void Load_back_button () 
	{
		GetComponent<AudioSource> ().PlayOneShot (click);
		SceneManager.LoadScene(0);
	}
	void CheckLocked(int unlockedlevels){
		// Needs locks to have at least unlockedlevels entries.
		for (int i=0; i<unlockedlevels; i++) {
			locks [i].gameObject.SetActive (false);
		}
	}
}
