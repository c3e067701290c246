/*
 * Starts a race. Start activates the car whose number was saved as "SelectedBus" (default 1) and
 * points RCC_Camera at it. It then runs a coroutine that shows a 3-2-1 countdown in the CounDown
 * text. When the countdown reaches zero, the text is hidden and GameManagerScript.isGameStarted is
 * set, which lets the game timer run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CounDownManger : MonoBehaviour {

    public Text CounDown;
    float currCountdownValue;
    public GameObject car1, car2, car3, car4, car5, car6;

    // Use this for initialization
    void Start () {

        int currentBus = PlayerPrefs.GetInt("SelectedBus", 1);
        if (currentBus == 1)
        {
            car1.SetActive(true);
            FindObjectOfType<RCC_Camera>().playerCar = car1.transform;
        }
        if (currentBus == 2)
        {
            car2.SetActive(true);
            FindObjectOfType<RCC_Camera>().playerCar = car2.transform;
        }

        if (currentBus == 3)
        {
            car3.SetActive(true);
            FindObjectOfType<RCC_Camera>().playerCar = car3.transform;
        }
        if (currentBus == 4)
        {
            car4.SetActive(true);
            FindObjectOfType<RCC_Camera>().playerCar = car4.transform;
        }
        if (currentBus == 5)
        {
            car5.SetActive(true);
            FindObjectOfType<RCC_Camera>().playerCar = car5.transform;
        }

        if (currentBus == 6)
        {
            car6.SetActive(true);
            FindObjectOfType<RCC_Camera>().playerCar = car6.transform;
        }
        StartCoroutine(StartCountdown());

    }
	

    public IEnumerator StartCountdown(float countdownValue = 3.0f)
    {
        currCountdownValue = countdownValue;
        // Each pass shows the value, waits one second and subtracts one. Starting at 3, it shows
        // 3, 2 and 1, then exits at 0.
        while (currCountdownValue > 0)
        {
            Debug.Log("Countdown: " + currCountdownValue);
            CounDown.text = currCountdownValue + "";

            yield return new WaitForSeconds(1.0f);
            currCountdownValue--;
        }

        // The exact comparison with zero holds for whole-number start values such as the default
        // 3.
        if (currCountdownValue == 0)
        {
            CounDown.gameObject.SetActive(false);

            GameManagerScript.instance.isGameStarted = true;
        
        }

    }
}
