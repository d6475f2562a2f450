/*
 * Walks a character forward while ismoving is set, steering toward a target on a level plane and
 * playing its Walk animation. Movement stops while GameController's static game-over or pause
 * flags are raised. Start picks the target once: in Pick mode it is the object named by the stored
 * Carname value, and in drop mode it is the object called position.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour {

	private Transform target;

	public bool ismoving;
	public float speed;

	public enum Selecttype{ Pick =0, drop =1};
	public Selecttype selectType;

	void OnEnable(){
		ismoving = false;
	}
	void Start () {
		switch(selectType){
		case Selecttype.Pick:
			target = GameObject.Find (PlayerPrefs.GetString ("Carname")).transform;
			break;
		case Selecttype.drop:
			target = GameObject.Find ("position").transform;
			break;
		}
	}
	void Update () {
		if (ismoving) {
			if (GameController.IsGameOver == false && GameController.IsGamePaused == false) {
						transform.position += transform.forward * speed * Time.deltaTime;
						// Looks at the target's x and z at the character's own height, so it turns
						// only around the vertical axis.
						transform.LookAt (new Vector3 (target.position.x, transform.position.y, target.position.z));
						transform.GetComponent<Animation>().CrossFade("Walk");
			}
		}
	}
}
