using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with empty PlayerPrefs and reads what the game wrote on the console.
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.values.Clear();
        Time.timeScale = 1;
        Advertisement.result = ShowResult.Finished;
        System.Console.SetOut(log);
    }

    // Any object of the scene on show, active or not.
    protected static GameObject Get(string name)
    {
        return GameObject.sceneObjects.Find(g => g.name == name);
    }

    protected static string TextOf(string name)
    {
        return Get(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static string Scene
    {
        get { return Application.levels[Application.loadedLevel]; }
    }
}
