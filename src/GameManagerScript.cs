/*
 * Runs one gameplay session through a static instance, covering score, high score, coins and a
 * countdown timer held in startTime. The timer only decreases while isGameStarted is true;
 * CounDownManger sets that flag and the pause and resume buttons toggle it. When the timer reaches
 * zero, Update calls callgameOver once and afterwards stops all coroutines each frame. Coins and
 * the high score are stored in PlayerPrefs ("UserCash", "HighScore"), so they last across scenes
 * and are shared with the bus selection screen. AddCoins is also the credit path for the
 * AdsManager rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class GameManagerScript : MonoBehaviour
{
    #region gameplay components
    [Header("GamePlay")]
    public Text scoreText;
    public Text highScoreText;
    private int score;
    public Text CoinsScore;
    public Text TimerText;
    public bool isGameFinished;
    public bool isGameStarted;
    public float startTime;
    public GameObject pauseMenu;
    public GameObject gameOverMenu;
    public GameObject gameplayMenu;

    public Animator bonustimer, bonusCoins;

    public static GameManagerScript instance;
    public bool canShowAds;
    public int gamesPlayedBeforeAds;
    #endregion

    #region gameoveMenu components
    [Header("GameOverMenu")]
  public Text zoombiescore,timetaken,highScore;
    #endregion

    private string minutes;
    private string sec;
    private void Awake()
    {   isGameStarted = false;
        isGameFinished = false;
        MakeSingleton();

      
    }
    // Use this for initialization
    void Start()
    {

        CoinsScore.text = PlayerPrefs.GetInt("UserCash", 10) + "";
        highScoreText.text = PlayerPrefs.GetInt("HighScore", 0) + "";
        score = 0;
        scoreText.text = score + "";
    }
  
    
    
    // Update is called once per frame
    void Update()
    {
        if (isGameFinished == true)
        {
           
            StopAllCoroutines();
            return;
        }
		    
       
        if ((startTime > 0) && (isGameStarted))
        {
  
                // startTime counts down in real seconds. The display clamps it at zero because the
                // last frame can overshoot below it.
                startTime = startTime - Time.deltaTime;
                TimerText.text = FormatTime(System.Math.Max(startTime, 0f));

        }
        // Order matters here. callgameOver ends by setting isGameFinished to false, and the
        // assignment after it sets it back to true, so the game-over path does not run again on
        // the next frame.
        if ((startTime <= 0) && (isGameFinished == false))
        {
                callgameOver();
              
                isGameFinished = true;
          
        }



    }
    
    public void updateScore()
    {
        score = score + 1;
        scoreText.text = score + "";
        // The high score is written as soon as the running score passes it, so it is kept even if
        // the session is left mid-game.
        if (score > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", score);
            highScoreText.text = PlayerPrefs.GetInt("HighScore", 0) + "";
        }
    }
    void MakeSingleton()
    {

        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }
    public void AddCoins(int coins)
    {
        int cash = PlayerPrefs.GetInt("UserCash", 10);
        cash = cash + coins;
        PlayerPrefs.SetInt("UserCash", cash);
        CoinsScore.text = PlayerPrefs.GetInt("UserCash").ToString();
    }
    string FormatTime(float time)
    {
        // Example: 75.25 gives 01:15:250, which is minutes, then seconds, then milliseconds taken
        // from the fractional part.
        int intTime = (int)time;
        int minutes = intTime / 60;
        int seconds = intTime % 60;
        float fraction = time * 1000;
        fraction = fraction % 1000;

        return System.String.Format("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
    } 

   
    public void pauesButtonClicked() {
        // Pausing freezes the player's parent body by making it kinematic and clears
        // isGameStarted, which halts the timer in Update. resumeButtonClicked reverses both.
        GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<Rigidbody>().isKinematic = true;
        pauseMenu.SetActive(true);
        gameplayMenu.SetActive(false);
        AdsManager.instance.ShowAd();
        isGameStarted = false;
    }

    public void resumeButtonClicked() 
    {
        GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<Rigidbody>().isKinematic = false;
        Time.timeScale=(1f);
        pauseMenu.SetActive(false);
        gameplayMenu.SetActive(true);
        isGameStarted = true;
    }

    public void homeButtonClicked()
    {        
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
        AdsManager.instance.ShowAd();
    }

    void callgameOver() {

        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
        if (score > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", score);
            highScore.text = PlayerPrefs.GetInt("HighScore", 0)+"";
        }
        else
        
            highScore.text = PlayerPrefs.GetInt("HighScore", 0)+"";
        
        gameOverMenu.SetActive(true);
        zoombiescore.text = score +"";
        // The time label always shows FormatTime(60), which is 01:00:000.
        timetaken.text=FormatTime(60);
        gameplayMenu.SetActive(false);
        isGameFinished = false;
    }

    private void DestroyGameObject()
    {
        Destroy(gameObject);
    }
}
