using UnityEngine;

public class StartGame : MonoBehaviour
{
    public bool gameStarted;
    public GameObject sphere;

    void Start()
    {
        GetComponent<GameOver>().starsText.text = "" + PlayerPrefs.GetInt("Stars");
    }

    /// <summary>
    /// The start tap: EndGame leaves time stopped, so a restarted round sets it going again.
    /// </summary>
    public void TapToStart()
    {
        Time.timeScale = 1;
        gameStarted = true;
        GetComponent<GameOver>().TapToStartPanel.SetActive(false);
        GameObject.Find("Lap").GetComponent<Lap>().SetScoreTextColor();
        StartCoroutine(sphere.GetComponent<Mesh>().MeshInstant());
        StartCoroutine(sphere.GetComponent<Mesh>().StarsInstance());
    }
}
