/*
 * Activates the planet whose name equals the saved "SelectedPlanet" and deactivates every other
 * one; if no name matches, all of them end up inactive.
 */
using UnityEngine;

public class MainPlanet : MonoBehaviour
{
    public GameObject[] planets;

    // Start is called before the first frame update
    void Start()
    {
        SetPlanet();
    }

    public void SetPlanet()
    {
        for (int i = 0; i < planets.Length; i++)
        {
            if (PlayerPrefs.GetString("SelectedPlanet") == planets[i].name)
            {
                planets[i].SetActive(true);
            }
            else
            {
                planets[i].SetActive(false);
            }
        }
    }
}
