/*
 * Makes a UI element pulse by scaling it to 1.3 and back, repeating endlessly.
 */
using UnityEngine;

public class AnimateButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		LeanTween.scale(GetComponent<RectTransform>(), new Vector2(1.3f,1.3f), 0.7f).setEase(LeanTweenType.linear).setLoopType(LeanTweenType.pingPong);
	}
}
