/*
 * Runs the end of a round. EndGame freezes time, shows the end panel, passes the Lap object's laps
 * as score together with starsAmount to Achievements, adds the stars to PlayerPrefs and updates
 * the best score. Update copies starsAmount into the star label while StartGame reports the game
 * as started.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject endPanel;
    public Text tpoints;
    public Text scoreText;
    public GameObject TapToStartPanel;
    public Text starsText;
    public int starsAmount;
    public Text highScore;
    
    public GameObject canvas;
    void Start()
    {        
    }
    void Update()
    {
        if (GameObject.Find("Main Camera").GetComponent<StartGame>().gameStarted)
        {
            starsText.text = "" + starsAmount;
        }
    }

    public void EndGame()
    {
        Time.timeScale = 0;
        endPanel.SetActive(true);
        // The interstitial shows only after more than 10 laps, when one is loaded and "NO_ADS" is
        // not "PURCHASED".
        if (GameObject.Find("Lap").GetComponent<Lap>().laps > 10)
        {
            if ((Appodeal.isLoaded(Appodeal.INTERSTITIAL)) && (PlayerPrefs.GetString("NO_ADS") != "PURCHASED"))
            {
                Appodeal.show(Appodeal.INTERSTITIAL);
            }
            
        }       
        scoreText.text = "" + GameObject.Find("Lap").GetComponent<Lap>().laps;
        // Achievements runs before the stars are added, so its stars argument is this round's
        // amount alone.
        canvas.GetComponent<Achievements>().Achivments(GameObject.Find("Lap").GetComponent<Lap>().laps, starsAmount);
        PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") + starsAmount);
        if (GameObject.Find("Lap").GetComponent<Lap>().laps > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", GameObject.Find("Lap").GetComponent<Lap>().laps);
            highScore.text = "BEST SCORE: " + PlayerPrefs.GetInt("HighScore");
        }
        else
        {
            highScore.text = "BEST SCORE: " + PlayerPrefs.GetInt("HighScore");
        }
        
    }

    public void Exit()
    {
        Application.Quit();
    }
    public void Restart()
    {
        SceneManager.LoadScene("Main");
    }
}
