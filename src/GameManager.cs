/*
 * Shows objective hint panels for the current bus. The bus's parking component raises setinfo with
 * a completed index and a next index, and these pick sprites from ObjectiveImages. Resetallpanels
 * restores both panels to the positions and scales saved in Start and then animates them with
 * LeanTween. With an objective, it scales the completed panel, moves it up and then reveals the
 * next panel; otherwise it only scales the completed panel. On both paths, Disappear hides the
 * panels after three seconds. GameController's end-of-level event also hides both panels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Keyed by Level plus leveNumber. leveNumber stays 0 here, so only the Level0 entry exists,
	/// and it holds ObjectiveImages.
	/// </summary>
	private Dictionary<string,Sprite[]> Objectives;
	public Sprite[] ObjectiveImages;
	public GameObject completedObjective;
	public GameObject NextObjective;
	private int leveNumber = 0;
	private Vector3 completeobjectposition;
	private Vector3 compeltedobjectScale;

	private Vector3 nextobjectposition;
	private Vector3 nextdobjectScale;


	public AudioClip Click;
	string selectedcarName;
	void Start(){
		selectedcarName = "Bus"+PlayerPrefs.GetString ("Carname");
		Objectives = new Dictionary<string, Sprite[] >();
		Objectives.Add("Level"+leveNumber, ObjectiveImages);
		completeobjectposition = completedObjective.GetComponent<RectTransform> ().position;
		nextobjectposition = NextObjective.GetComponent<RectTransform> ().position;
		compeltedobjectScale = completedObjective.transform.localScale;
		nextdobjectScale = NextObjective.transform.localScale;
		(GameObject.Find(selectedcarName)).GetComponent<parking> ().setinfo += CreateHelp;
		GetComponent<GameController> ().disableguiEvent += this.DisableObjectives;
	}
	/// <summary>
	/// Both indices go straight into ObjectiveImages; for example, (0, 1) shows the first and
	/// second sprites.
	/// </summary>
	void CreateHelp(int completed, int next){
		Sprite[] Objective = Objectives ["Level" + leveNumber];
		completedObjective.GetComponent<Image> ().sprite = Objective [completed];
		NextObjective.GetComponent<Image> ().sprite = Objective [next];
	}
	void DisableObjectives(){
		completedObjective.SetActive (false);
		NextObjective.SetActive (false);
	}
	void Update(){

	}

	public void Resetallpanels(bool hasobjective){
		completedObjective.GetComponent<RectTransform> ().position = completeobjectposition;
		NextObjective.GetComponent<RectTransform> ().position = nextobjectposition;
		completedObjective.transform.localScale = compeltedobjectScale;
		NextObjective.transform.localScale = nextdobjectScale;

		if (hasobjective) {	
			StartAnimation (completedObjective, false);
		} else {
			StartAnimation (completedObjective, true);
		}
	}

	/// <summary>
	/// With Moveup false, this scales over 0.5 s and then chains MoveUp and PlayNext, which calls
	/// back here with Moveup true for the next panel.
	/// </summary>
	public void StartAnimation(GameObject panel, bool Moveup){
		GetComponent<AudioSource> ().PlayOneShot (Click);
		if(!panel.activeSelf){
			panel.SetActive(true);
		}
		if (Moveup == false) {
			LeanTween.scale(panel,new Vector3(0.92f,0.92f,0f),0.5f).setEase(LeanTweenType.easeInCubic).setOnComplete(MoveUp);
		} else {
			LeanTween.scale (panel, new Vector3(0.92f,0.92f,0), 0.5f).setEase(LeanTweenType.easeInCubic);
			Invoke ("Disappear", 3f);
		}
	}
	void MoveUp(){
		// Moves the completed panel's RectTransform to (0, 110, 0) over 0.5 s, then shows the next
		// panel.
		LeanTween.move (completedObjective.GetComponent<RectTransform> (), new Vector3 (0, 110, 0), 0.5f).setOnComplete(PlayNext);
		Invoke ("Disappear", 3f);
	}

	void PlayNext(){
		if(!NextObjective.activeSelf){
			NextObjective.SetActive(true);
		}
		StartAnimation (NextObjective, true);
	}

	void Disappear(){
		NextObjective.SetActive (false);
		completedObjective.SetActive (false);
	}

}
