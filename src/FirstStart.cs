/*
 * Writes default PlayerPrefs values once, guarded by marker keys that are set to 100 afterwards.
 * The second guarded block adds the sound setting without repeating the first.
 */
using UnityEngine;

public class FirstStart : MonoBehaviour
{
    public GameObject canvas;
    void Start()
    {
        if (PlayerPrefs.GetInt("FirstStat0.1") == 0)
        {
            PlayerPrefs.SetInt("Stars", 0);
            PlayerPrefs.SetInt("numberOfAchieve", 0);
            PlayerPrefs.SetString("earth", "OPEN");
            PlayerPrefs.SetString("SelectedPlanet", "earth");
            PlayerPrefs.SetString("rocket", "OPEN");
            PlayerPrefs.SetString("SelectedRocket", "rocket");
            PlayerPrefs.SetInt("HighScore", 0);
            // The first achievement starts at 1 as the current goal and every later one at 0,
            // which matches the index 0 written above.
            PlayerPrefs.SetInt(canvas.GetComponent<Achievements>().achievements[0].name, 1);
            for(int i = 1; i < canvas.GetComponent<Achievements>().achievements.Length; i++)
            {
                PlayerPrefs.SetInt(canvas.GetComponent<Achievements>().achievements[i].name, 0);
            }         
            PlayerPrefs.SetInt("FirstStat0.1", 100);
        }
        if (PlayerPrefs.GetInt("FirstStart_0.2") == 0)
        {
            PlayerPrefs.SetString("Sound", "ON");
            PlayerPrefs.SetInt("FirstStart_0.2", 100);
        }
    }
}
