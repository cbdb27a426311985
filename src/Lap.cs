/*
 * Counts player passes through this trigger and shows the count once StartGame reports that the
 * game has started. Every fifth pass shortens the spawn interval in the sphere's Mesh.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lap : MonoBehaviour
{
    public int laps;
    public Text lapsText;
    public GameObject sphere;

    public GameObject earth;
    public GameObject moon;
    public GameObject mars;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at -1 makes the first entry read 0, and since 0 % 5 == 0 it already calls
        // TimingProcessing. With the default decrement, passes 0, 5 and 10 take meshAppear from
        // 2.0 to 1.9, 1.8 and 1.7.
        laps = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Main Camera").GetComponent<StartGame>().gameStarted)
        {
            lapsText.text = "" + laps;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            laps = laps + 1;
            if (laps % 5 == 0)
            {
                sphere.GetComponent<Mesh>().TimingProcessing();
            }
        }
    }

    public void SetScoreTextColor()
    {
        if (PlayerPrefs.GetString("SelectedPlanet") == "earth")
        {
            lapsText.color = earth.GetComponent<MeshRenderer>().materials[1].color;
        }
        if (PlayerPrefs.GetString("SelectedPlanet") == "moon")
        {
            lapsText.color = moon.GetComponent<MeshRenderer>().materials[0].color;
        }
    }
}
