/*
 * Reacts to the first trigger contact with an object tagged "Hurdle". It makes this object's
 * Rigidbody kinematic, then spins the "CoM" object about its vertical axis at 80 degrees per
 * second. After four seconds the invoked showGameOver clears the flag and the spin stops.
 */
using UnityEngine;

public class GameOverByhurdle : MonoBehaviour {

    bool ishitted, isGameOver;
    Transform com;
    AudioSource bgMusic;
    private void Awake()
    {
        bgMusic = GameObject.Find("BgMusic").GetComponent<AudioSource>();

        com = GameObject.Find("CoM").transform;

    }
    // Use this for initialization
    void Start()
    {
        ishitted = false;
        isGameOver = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (isGameOver == true)
        {
            com.Rotate(0,10 *Time.deltaTime*8,0);
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Hurdle") && ishitted == false)
        {
            // ishitted is never reset, so later hurdle contacts are ignored.
            ishitted = true;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameover();
            Invoke("showGameOver", 4);


        }

    }
    void gameover()
    {
        isGameOver = true;
    }
    void showGameOver()
    {
        isGameOver = false;
    }
}
