/*
 * Runs the planet shop. Buy charges 500 stars for the planet under the selector, stores it as
 * "OPEN", selects it and swaps Buy for Select. Select stores that planet's name as
 * "SelectedPlanet", labels the button and asks the visible planet to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetShopProcessing : MonoBehaviour
{
    public GameObject selection;
    public GameObject selectBttn;
    public GameObject buyBttn;
    public GameObject visiblePlanet;
    public GameObject planets;
    void OnEnable()
    {
        planets.SetActive(true);
    }
    public void Buy()
    {
        if (PlayerPrefs.GetInt("Stars") >= 500)
        {
            PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") - 500);
            GameObject.Find("Main Camera").GetComponent<GameOver>().starsText.text = "" + PlayerPrefs.GetInt("Stars");
            PlayerPrefs.SetString(selection.GetComponent<SlectPlanet>().currentPlanet.name, "OPEN");
            Select();
            selectBttn.SetActive(true);
            buyBttn.SetActive(false);
        }
        else
        {
            // With fewer than 500 stars nothing is saved and the device only vibrates.
            Handheld.Vibrate();
            print("No Money Bomj");
        }
    }
    public void Select()
    {
        PlayerPrefs.SetString("SelectedPlanet", selection.GetComponent<SlectPlanet>().currentPlanet.name);    
        selectBttn.transform.Find("Text").GetComponent<Text>().text = "SELECTED";
        visiblePlanet.GetComponent<MainPlanet>().SetPlanet();
    }    
}
