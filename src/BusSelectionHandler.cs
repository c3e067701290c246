/*
 * Runs the vehicle selection screen. Left and right buttons cycle through six bus objects, counter
 * tracks which one (1 to 6) is shown, and busStatus then swaps the buy and select buttons and the
 * price label. Ownership is kept in PlayerPrefs keys "BusNStatus" (1 owned, 0 not), and cash in
 * "UserCash" with a default of 10. Selecting an owned bus saves its number as "SelectedBus" for
 * the gameplay scene. A Chartboost interstitial is cached in Awake and shown at the end of Start.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class BusSelectionHandler : MonoBehaviour
{
    public GameObject buyButton;
    public GameObject selectbutton;
    private int counter;

    public Text busPrice;
    /// <summary>
    /// Indexed by bus number minus 2, because bus 1 has no price: bus 2 uses busPrices[0] and bus 6
    /// uses busPrices[4].
    /// </summary>
    public int[] busPrices;
    public GameObject videoButton;

    private int status;
    public Text userCashText;
    public GameObject bus1, bus2, bus3, bus4, bus5, bus6;
    private void Awake()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
    }
    void Start()
    {
        // The counter starts at bus 1. busStatus is not called here, so the buttons keep their
        // scene state until the first arrow press.
        counter = 1;
        int music = PlayerPrefs.GetInt("Music",0);
        if(music==0)
        {
        }

        Time.timeScale = 1;
        PlayerPrefs.GetInt("Bus1Status", 1);
        PlayerPrefs.GetInt("Bus2Status", 0);
        PlayerPrefs.GetInt("Bus3Status", 0);
        PlayerPrefs.GetInt("Bus4Status", 0);
        PlayerPrefs.GetInt("Bus5Status", 0);
        PlayerPrefs.GetInt("Bus6Status", 0);

        int cash = PlayerPrefs.GetInt("UserCash",10);
        userCashText.text = cash +" ";
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);

    }


    public void rightButtonClicked()
    {
        if (counter == 1)
        {
            bus1.SetActive(false);
            bus2.SetActive(true);
        }
        if (counter == 2)
        {
            bus2.SetActive(false);

            bus3.SetActive(true);
        }
        if (counter == 3)
        {
            bus3.SetActive(false);
            bus4.SetActive(true);
        }
        if (counter == 4)
        {
            bus4.SetActive(false);
            bus5.SetActive(true);
        }
        if (counter == 5)
        {
            bus5.SetActive(false);
            bus6.SetActive(true);
        }
        if (counter == 6)
        {
            bus6.SetActive(false);
            bus1.SetActive(true);
        }








        // The wrap comes after the object swap, because the swap reads the old value. From 6 the
        // counter returns to 1; otherwise it rises by one.
        if (counter == 6)
        {
            counter = 1;
        }
        else
        {
            counter++;
        }
        busStatus(counter);

    }
    public void leftButtonClicked()
    {
        if (counter == 1)
        {
            bus1.SetActive(false);
            bus6.SetActive(true);
        }
        else if (counter == 2)
        {
            bus2.SetActive(false);
            bus1.SetActive(true);

        }
        else if (counter == 3)
        {
            bus3.SetActive(false);
            bus2.SetActive(true);
        }
        else if (counter == 4)
        {
            bus4.SetActive(false);
            bus3.SetActive(true);
        }
        else if (counter == 5)
        {
            bus5.SetActive(false);
            bus4.SetActive(true);
        }
        else if (counter == 6)
        {
            bus6.SetActive(false);
            bus5.SetActive(true);
        }

        // Mirror of the right button: from 1 the counter wraps to 6.
        if (counter == 1)
        {
            counter = 6;
        }
        else
        {
            counter--;
        }
        busStatus(counter);

    }
    public void busStatus(int busNo)//1 owned 0 no
    {
        // A key that was never written reads as 0, so every bus except bus 1 counts as not owned
        // until it is bought or unlocked. Bus 1 is shown as owned whatever its saved status.
        status = PlayerPrefs.GetInt("Bus" + busNo + "Status");
        if (busNo != 1)
        {
            if (status == 0)
            {
                buyButton.SetActive(true);
                selectbutton.SetActive(false);
                busPrice.text = busPrices[busNo - 2] + "";
            }
            else if (status == 1)
            {
                buyButton.SetActive(false);
                busPrice.text = "Owned";
                selectbutton.SetActive(true);

            }
        }
        else if (busNo == 1)
        {
            buyButton.SetActive(false);
            selectbutton.SetActive(true);
            busPrice.text = "Owned";

        }


    }
    public void buyButtonClicked()
    {
        int userCash = PlayerPrefs.GetInt("UserCash", 10);
        // Example: with 10 cash and busPrices[0] = 8, buying bus 2 goes through and leaves 2. With
        // less cash than the price, only the buy button is hidden.
        if (userCash >= busPrices[counter - 2])
        {
            YesButtonClickedBuyDialog();
        }
        else
            hideLockedButtons();


    }
    public void hideLockedButtons()
    {
        buyButton.SetActive(false);


    }
    void ShowLockedButtons()
    {
        buyButton.SetActive(true);

    }

    public void OkButtonNotEnoughCash()
    {
        ShowLockedButtons();

    }
    public void NoButtonClickedBuyDialog()
    {
        ShowLockedButtons();
    }
    public void YesButtonClickedBuyDialog()
    {
    
        // No price check happens here, so callers compare cash with the price first, as
        // buyButtonClicked does.
        PlayerPrefs.SetInt("Bus" + counter + "Status", 1);
        int userCash = PlayerPrefs.GetInt("UserCash", 10);
        userCash = userCash - busPrices[counter - 2];
        PlayerPrefs.SetInt("UserCash", userCash);
        userCashText.text = userCash + " ";
        busPrice.text = "Owned";
        selectbutton.SetActive(true);
        buyButton.SetActive(false);
    }



    public void SelectButtonClicked()
    {


        // Bus 1 can be chosen without a saved status. The number written to "SelectedBus" is read
        // by CounDownManger to activate the matching car.
        if (PlayerPrefs.GetInt("Bus" + counter + "Status") == 1 || counter == 1)
        {

            Application.LoadLevel("GamePlay");
            PlayerPrefs.SetInt("SelectedBus", counter);
            print("Bus" + counter + "Selected");
        
            GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        }
        else
            buyButtonClicked();
    }
   public void ShowAd()
    {


        // Adds 2 coins to the saved cash and refreshes the label.
        int userCash = PlayerPrefs.GetInt("UserCash", 10);


        userCash = userCash + 2;
        PlayerPrefs.SetInt("UserCash", userCash);
        userCashText.text = userCash+ " ";


    }


    public void BackButtoClicked()
    {
        Application.LoadLevel("MainMenu");
    }
    public void unlockAllVehicles()
    {
        // Writes status 1 for the keys Bus1 to Bus7, then switches the visible buttons to the
        // owned state for whichever bus is shown.
        PlayerPrefs.SetInt("Bus1Status", 1);
        PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        PlayerPrefs.SetInt("Bus6Status", 1);
        PlayerPrefs.SetInt("Bus7Status", 1);

        busPrice.text = "Owned";
        selectbutton.SetActive(true);
        buyButton.SetActive(false);
    }
}
