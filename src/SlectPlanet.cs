/*
 * Serves as the selector slot. A planet entering its trigger grows by 0.2 per axis, becomes
 * currentPlanet and sets the buttons from its stored state. A planet leaving shrinks back and
 * plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlectPlanet : MonoBehaviour
{
    [HideInInspector]
    public GameObject currentPlanet;
    public GameObject selectBttn;
    public GameObject buyBttn;
    protected string selectedKey = "SelectedPlanet";
    private void OnTriggerEnter(Collider other)
    {
        other.transform.localScale += new Vector3(0.2f, 0.2f, 0.2f);
        currentPlanet = other.gameObject;
        print(currentPlanet.name);
        // Open planets show Select, reading "SELECTED" when the name matches the value under
        // selectedKey, and locked ones show Buy.
        if (PlayerPrefs.GetString(currentPlanet.name) == "OPEN")
        {
            selectBttn.SetActive(true);
            selectBttn.transform.Find("Text").GetComponent<Text>().text = "SELECT";
            buyBttn.SetActive(false);
            if (PlayerPrefs.GetString(selectedKey) == currentPlanet.name)
            {
                selectBttn.transform.Find("Text").GetComponent<Text>().text = "SELECTED";
            }
        }
        else
        {
            selectBttn.SetActive(false);
            buyBttn.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        other.transform.localScale -= new Vector3(0.2f, 0.2f, 0.2f);
        GetComponent<AudioSource>().Play();
    }

}
