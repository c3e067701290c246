/*
 * Handles the level-complete buttons. Home loads the main menu, restart reloads the current scene,
 * and Next advances the saved "CurrentLevel" and loads the "Level1" scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameCompletehanlder : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }

    public void Home()
    {
   
         Application.LoadLevel("MainMenu");
     
    }
    public void Next()
    {


        int level = PlayerPrefs.GetInt("CurrentLevel",1);
        // Example: level 30 becomes 31, which the check below replaces with a random level from 1
        // to 29, since Range with int arguments excludes its upper bound.
        if (level <= 30)
            level=level + 1;
   
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("total" + level + "Levels", 1);
        Time.timeScale = 1f;
      
        if (PlayerPrefs.GetInt("CurrentLevel") == 31)
        {
            int random = UnityEngine.Random.Range(1,30);
            PlayerPrefs.SetInt("CurrentLevel", random);
        }
        Application.LoadLevel("Level1");
    }
    public void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1f;
    }
}
