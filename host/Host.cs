// The host program: plays Unity's part. It makes each scene's objects in code with their inspector
// fields set, runs the frames and passes typed taps to the scripts.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input, one per line, and turns each into calls on the scene's
/// objects followed by one or more frames.
/// </summary>
public static class Host
{
    // One frame's length in seconds, exact in binary so that waits land on whole seconds.
    public const float Step = 1f / 64;

    /// <summary>
    /// Command forms are: show; wait with a number of seconds; touch with two object names; or an
    /// object name, a method name and an optional argument. Main returns when input ends.
    /// </summary>
    public static void Main()
    {
        // Application.Quit raises quitting, so a script that calls Quit ends the process at once
        // rather than leaving the read loop waiting for more input.
        Application.quitting += () => System.Environment.Exit(0);
        Open("MainMenu");
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            // At most three words, and the third keeps any spaces: "Menu Say a b" splits into
            // Menu, Say and "a b". Runs of spaces give no empty words.
            string[] words = line.Split(' ', 3, System.StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A blank line gives no words, and continue moves on to the next line.
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "show")
                {
                    Show();
                }
                else if (words[0] == "wait")
                {
                    // Invariant culture, so "1.5" parses the same under every locale setting. A
                    // missing number throws, and the catch below logs it.
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                }
                else if (words[0] == "touch")
                {
                    Touch(words[1], words[2]);
                }
                else
                {
                    // A single word such as "Menu" fails on words[1] with an index error, which is
                    // logged like any other error.
                    Tap(words[0], words[1], words.Length > 2 ? words[2] : null);
                }
            }
            catch (System.Exception e)
            {
                // Only the message is printed and the loop reads on, so one bad command does not
                // end the run.
                Debug.LogError(e.Message);
            }
        }
    }

    public static void Open(string scene)
    {
        // The order of this array sets the build indices: LoadLevel with an index and loadedLevel
        // both count in it, so GamePlay is 2 and Level1 is 3.
        Application.levels = new[] { "MainMenu", "Car Selection", "GamePlay", "Level1" };
        Application.build = Build;
        // Load destroys any scene on show, calls Build for the named one, then runs Awake and
        // Start before any frame.
        Application.Load(scene);
    }

    // A button tap; the frame then ends, so a scene asked for is loaded.
    public static void Tap(string objectName, string method, string argument = null)
    {
        // A null argument stands for no argument; the engine passes the value only to a method
        // that has a parameter.
        Find(objectName).SendMessage(method, argument);
        // The frame has zero length: Time.time stays put, but Start, Update and due coroutines
        // still run.
        Application.Frame(0);
    }

    public static void Wait(float seconds)
    {
        // The frame count is rounded up: Wait(1) runs 64 frames and Wait(13.5) runs 864.
        // Wait(0.01) still runs one frame, since 0 < 0.64, and Wait(0) runs none.
        for (int frame = 0; frame < seconds / Step; frame++)
        {
            Application.Frame(Step);
        }
    }

    // Two colliders meeting: the first one's OnTriggerEnter gets the other's Collider.
    public static void Touch(string objectName, string otherName)
    {
        // Both names must belong to active objects, or Find throws before any message is sent. The
        // other object's first Collider is what gets passed.
        Find(objectName).SendMessage("OnTriggerEnter", Find(otherName).GetComponent<Collider>());
        Application.Frame(0);
    }

    /// <summary>
    /// Turns a name with no active object into an exception, so a mistyped command or a tap on a
    /// hidden menu is reported by Main instead of failing on null.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            throw new System.ArgumentException("no active object " + name);
        }
        return found;
    }

    public static void Show()
    {
        System.Console.WriteLine("Scene " + Application.levels[Application.loadedLevel]);
        // Active objects, in the order they were made; an inactive object, or one under an
        // inactive parent, is left out.
        foreach (GameObject gameObject in GameObject.sceneObjects.Where(g => g.activeInHierarchy))
        {
            string line = "  " + gameObject.name;
            Text text = gameObject.GetComponent<Text>();
            if (text != null)
            {
                line += " \"" + text.text + "\"";
            }
            AudioSource audio = gameObject.GetComponent<AudioSource>();
            if (audio != null)
            {
                line += audio.isPlaying ? " playing" : " stopped";
            }
            // The rotation is printed only when some axis differs from zero, compared field by
            // field through the struct's default Equals.
            if (!gameObject.transform.eulerAngles.Equals(new Vector3()))
            {
                line += " rotation " + gameObject.transform.eulerAngles;
            }
            System.Console.WriteLine(line);
        }
        // The stored prefs, in the dictionary's order, printed after every object.
        System.Console.WriteLine("PlayerPrefs " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    /// <summary>
    /// The GameObject constructor already puts the object in the scene list. A parent makes the
    /// child's activeInHierarchy follow the parent's.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        if (!active)
        {
            // The object is deactivated right after it is made. Wake runs only on activation and
            // after Build, so this object's scripts get Awake only once it is shown.
            gameObject.SetActive(false);
        }
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        return gameObject;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, true, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Makes the objects of one scene and fills the scripts' fields as the inspector would. Any
    /// name other than MainMenu and Car Selection gets the run scene, so GamePlay and Level1 are
    /// built the same way.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "MainMenu")
        {
            BsicFlowScriptHandler menu = Make("Menu").AddComponent<BsicFlowScriptHandler>();
            menu.busSelectionMenu = Make("BusSelectionMenu", false);
            menu.levelMenu = Make("LevelMenu");
            menu.buttonOptions = Make("ButtonOptions");
            menu.steeringOptions = Make("SteeringOptions");
            menu.tiltOptions = Make("TiltOptions");
            menu.musicOn = Make("MusicOn");
            menu.musicOf = Make("MusicOff");
            menu.bgMusic = Make("BgMusic");
            menu.bgMusic.AddComponent<AudioSource>();
            Make("Settingmeu");
        }
        else if (scene == "Car Selection")
        {
            BusSelectionHandler shop = Make("BusSelection").AddComponent<BusSelectionHandler>();
            shop.buyButton = Make("BuyButton", false);
            shop.selectbutton = Make("SelectButton");
            shop.busPrice = Label("BusPrice");
            shop.busPrice.text = "Owned";
            shop.userCashText = Label("UserCash");
            shop.videoButton = Make("VideoButton");
            // Five prices for the five buses after Bus1: the tests read Bus2 as 10 and Bus6 as 50.
            shop.busPrices = new[] { 10, 20, 30, 40, 50 };
            shop.bus1 = Make("Bus1");
            shop.bus2 = Make("Bus2", false);
            shop.bus3 = Make("Bus3", false);
            shop.bus4 = Make("Bus4", false);
            shop.bus5 = Make("Bus5", false);
            shop.bus6 = Make("Bus6", false);
            // The loading picture starts hidden; selecting an owned bus is expected to enable it.
            Make("Loading").AddComponent<Image>().enabled = false;
        }
        else
        {
            GameManagerScript game = Make("GameManager").AddComponent<GameManagerScript>();
            game.startTime = 60;
            game.gameplayMenu = Make("GameplayMenu");
            game.scoreText = Label("Score", game.gameplayMenu);
            game.highScoreText = Label("HighScore", game.gameplayMenu);
            game.CoinsScore = Label("Coins", game.gameplayMenu);
            game.TimerText = Label("Timer", game.gameplayMenu);
            // The pause and game-over menus start inactive, so Find cannot reach them or their
            // children until a script shows them.
            game.pauseMenu = Make("PauseMenu", false);
            game.gameOverMenu = Make("GameOverMenu", false);
            game.gameOverMenu.AddComponent<GameOverScript>();
            game.zoombiescore = Label("GameOverScore", game.gameOverMenu);
            game.timetaken = Label("TimeTaken", game.gameOverMenu);
            game.highScore = Label("GameOverHighScore", game.gameOverMenu);
            GameObject ads = Make("Ads");
            ads.AddComponent<AdsManager>();
            ads.AddComponent<GoogleMobileAdsDemoScript>();
            Make("Camera").AddComponent<RCC_Camera>();
            Make("BgMusic").AddComponent<AudioSource>();
            CounDownManger countDown = Make("CountDown").AddComponent<CounDownManger>();
            countDown.CounDown = Label("CountDownText");
            GameObject[] cars = new GameObject[6];
            // Six buses, all inactive, each with its own CoM and a Driver tagged Player. The
            // children are active only through their bus, so GameObject.Find("CoM") and the Player
            // tag search return the ones under whichever bus a script activates.
            for (int i = 0; i < cars.Length; i++)
            {
                cars[i] = Make("Bus" + (i + 1), false);
                cars[i].AddComponent<Rigidbody>();
                cars[i].AddComponent<Collider>();
                cars[i].AddComponent<GameOverByhurdle>();
                Make("CoM", true, cars[i]);
                Make("Driver", true, cars[i]).tag = "Player";
            }
            // The countdown script gets the buses in order, Bus1 first.
            countDown.car1 = cars[0];
            countDown.car2 = cars[1];
            countDown.car3 = cars[2];
            countDown.car4 = cars[3];
            countDown.car5 = cars[4];
            countDown.car6 = cars[5];
            GameObject hurdle = Make("Hurdle");
            hurdle.AddComponent<Collider>();
            // The tag and the Collider let this object be the other side of a touch command.
            hurdle.tag = "Hurdle";
            Make("LevelComplete").AddComponent<GameCompletehanlder>();
        }
    }
}
