/*
 * Runs the rocket shop. Buy charges 250 stars for the rocket under the selector, stores it as
 * "OPEN", selects it and swaps Buy for Select. Select stores that rocket's name as
 * "SelectedRocket", tells MainRocket to apply it and labels the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketShopProcessing : MonoBehaviour
{
    public GameObject selection;
    public GameObject selectBttn;
    public GameObject buyBttn;
    public GameObject mainRocket;
    public GameObject rockets;
    void OnEnable()
    {
        rockets.SetActive(true);
    }
    public void Buy()
    {
        if (PlayerPrefs.GetInt("Stars") >= 250)
        {
            PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") - 250);
            GameObject.Find("Main Camera").GetComponent<GameOver>().starsText.text = "" + PlayerPrefs.GetInt("Stars");
            PlayerPrefs.SetString(selection.GetComponent<SelectRocket>().currentRocket.name, "OPEN");
            Select();
            selectBttn.SetActive(true);
            buyBttn.SetActive(false);
        }
        else
        {
            // With fewer than 250 stars nothing is saved and the device only vibrates.
            Handheld.Vibrate();
            print("No Money Bomj");
        }
    }

    public void Select()
    {
        PlayerPrefs.SetString("SelectedRocket", selection.GetComponent<SelectRocket>().currentRocket.name);
        mainRocket.GetComponent<MainRocket>().SetRocket();
        selectBttn.transform.Find("Text").GetComponent<Text>().text = "SELECTED";
    }
}
