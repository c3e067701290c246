/*
 * Game-over buttons: both restore the normal time scale, then Home loads the main menu and Restart
 * reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOverScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
    public void Home() {
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
   

    }
    public void Restart() {

        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }
   
}
