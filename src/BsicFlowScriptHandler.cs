/*
 * Drives the main menu. It finds the settings panel by name, restores the saved control scheme and
 * music choice from PlayerPrefs at start, and lets the player switch either one, saving each
 * choice at once. The "Controllers" key holds 0, 1 or 2; each value hides the button for the
 * current scheme and shows the other two. The "Music" key holds 1 for on and 0 for off. Other
 * handlers quit, open the store page or load the car selection scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class BsicFlowScriptHandler : MonoBehaviour {

    GameObject settingMenu;
    public GameObject busSelectionMenu;
    public GameObject levelMenu;
    public GameObject buttonOptions, steeringOptions, tiltOptions,musicOn,musicOf,bgMusic;


    private void Awake()
    {

        // The lookup runs in Awake, before Start hides the panel. GameObject.Find only returns
        // active objects, so the panel must be active when the scene loads.
        settingMenu = GameObject.Find("Settingmeu");
       
    }

    // Use this for initialization
    void Start()
    {
        enableControls();
        settingMenu.SetActive(false);
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }

    }
    public void QuitClicked()
    {
        Application.Quit();
    }
    // setting menu
    public void settingButtonClicked()
    {
        settingMenu.SetActive(true);
    }
    //close button on setting menu
    public void crossButtonClicked()
    {
        settingMenu.SetActive(false);
    }
    public void MoreAppsClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void rateDialogue()
    {
    }
    //playbuttons clicikd from main male
    public void PlayButtonClicked()
    {

        Application.LoadLevel("Car Selection");



    }
    void enableControls()
    {
        // With no saved value the default 2 is used, which hides the steering button. A value
        // outside 0 to 2 leaves all three buttons as they are in the scene.
        if (PlayerPrefs.GetInt("Controllers", 2) == 1)
        {
            buttonOptions.SetActive(false);
            tiltOptions.SetActive(true);
            steeringOptions.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Controllers", 2) == 2)
        {
            buttonOptions.SetActive(true);
            tiltOptions.SetActive(true);
            steeringOptions.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Controllers", 2) == 0)
        {
            buttonOptions.SetActive(true);
            tiltOptions.SetActive(false);
            steeringOptions.SetActive(true);
        }

        // The music default is 1, so the background music plays on a first launch.
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            musicOf.SetActive(false);
            musicOn.SetActive(true);
            bgMusic.GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            musicOf.SetActive(true);
            musicOn.SetActive(false);
            bgMusic.GetComponent<AudioSource>().Stop();
        }
    }
    #region levelmenu

    public void levelBcakButtonCall()
    {
        levelMenu.SetActive(false);
        busSelectionMenu.SetActive(true);
    }
    #endregion
    public void backBauttonClicked()
    {

        Application.Quit();
    }
    public void buttonOtionsClicked()
    {
        buttonOptions.SetActive(false);
        tiltOptions.SetActive(true);
        steeringOptions.SetActive(true);
        PlayerPrefs.SetInt("Controllers", 1);
    }
    public void steeringOtionsClicked()
    {
        buttonOptions.SetActive(true);
        tiltOptions.SetActive(true);
        steeringOptions.SetActive(false);
        PlayerPrefs.SetInt("Controllers", 2);
    }
    public void tiltOtionsClicked()
    {
        buttonOptions.SetActive(true);
        tiltOptions.SetActive(false);
        steeringOptions.SetActive(true);
        PlayerPrefs.SetInt("Controllers", 0);
    }
    public void musicHandler(string musicStatus)
    {
        // The argument names the button that was pressed, not the new state. Pressing the on
        // button ("musicOn") turns music off and saves 0; "musicOff" saves 1 and plays. Any other
        // string does nothing.
        if (musicStatus == "musicOn")
        {
            PlayerPrefs.SetInt("Music", 0);
            musicOf.SetActive(true);
            musicOn.SetActive(false);
            bgMusic.GetComponent<AudioSource>().Stop();
        }
        else if (musicStatus == "musicOff")
        {
            PlayerPrefs.SetInt("Music", 1);
            musicOf.SetActive(false);
            musicOn.SetActive(true);
            bgMusic.GetComponent<AudioSource>().Play();

        }


    }


}
