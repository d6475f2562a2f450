/*
 * Asks once for ad consent. Until Conscent_toggle is set, the buttons record the answer in
 * UserBasedADS (1 or 0), mark consent given, start the ads and hide the dialog. On later runs the
 * ads start at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserConscent : MonoBehaviour
{
    public GameObject consentDialaog;

    public Button yes;

    public Button no;

    void Start()
    {
        // GetInt returns 0 for an absent key, so a first run binds the buttons.
        if (PlayerPrefs.GetInt("Conscent_toggle") == 0)
        {
            BindEvents();
        }
        else
        {
            MainMenuScene.InitAllADs();
            consentDialaog.gameObject.SetActive(false);
        }
    }

    void Update()
    {
    }

    public void BindEvents()
    {
        //onClik
        yes.onClick.AddListener(() =>
        {
            PlayerPrefs.SetInt("Conscent_toggle", 1);
            PlayerPrefs.SetInt("UserBasedADS", 1);
            MainMenuScene.InitAllADs();
            consentDialaog.gameObject.SetActive(false);
        });

        no.onClick.AddListener(() =>
        {
            PlayerPrefs.SetInt("Conscent_toggle", 1);
            PlayerPrefs.SetInt("UserBasedADS", 0);
            MainMenuScene.InitAllADs();
            consentDialaog.gameObject.SetActive(false);
        });

    }


}
