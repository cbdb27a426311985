/*
 * Orbits this object around the sphere once the game has started, moving faster while Fire1 is
 * held. Hitting an obstacle ends the game. Hitting a star adds to the GameOver count and feeds a
 * streak counter shown as "NX", and every third star in an unbroken numbered run triggers the
 * sphere's star burst.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotate_arround : MonoBehaviour
{
    public int iMinSpeed = 50;
    public int iMaxSpeed = 150;
    public float radius = 2.0f;
    public GameObject sphere;
    public GameObject smallFire;
    public GameObject bigFire;

    public int starsProc;
    public int firstStar;
    public Text starsSuccessing;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponentInChildren<ParticleSystem>().startSpeed = 0.5f;
        starsSuccessing.text = "";
        starsProc = 0;
        firstStar = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Main Camera").GetComponent<StartGame>().gameStarted)
        {
            float fireDown = Input.GetAxis("Fire1");
            // Negative axis values match neither branch, so the object does not move that frame.
            if (fireDown > 0)
            {
                gameObject.GetComponentInChildren<ParticleSystem>().startSpeed = 1f;
                // RotateAround keeps the current distance to the sphere; the vector only serves as
                // the rotation axis.
                transform.RotateAround(sphere.transform.position, new Vector3(0, 0, radius), iMaxSpeed * Time.deltaTime);
            }
            if(fireDown == 0)
            {
                gameObject.GetComponentInChildren<ParticleSystem>().startSpeed = 0.5f;
                transform.RotateAround(sphere.transform.position, new Vector3(0, 0, radius), iMinSpeed * Time.deltaTime);
            }
        }
        starsSuccessing.text = starsProc + "X";

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Mesh"))
        {
            GameObject.Find("Main Camera").GetComponent<GameOver>().EndGame();
            Destroy(other.gameObject);
        }

        if (other.gameObject.CompareTag("Star"))
        {
            GameObject.Find("Main Camera").GetComponent<GameOver>().starsAmount += 1;
            StarsProcessing(other.GetComponent<Star>().number);
            Destroy(other.gameObject);
        }
    }
    
    public void StarsProcessing (int number)
    {
        if (number > 0)
        {
            // A streak holds while number equals firstStar + starsProc. Starting from 0 and 0:
            // star 2 resets the streak to firstStar 2 and count 1, star 3 raises the count to 2,
            // and star 4 raises it to 3 and fires a burst. Star 6 then breaks the run and restarts
            // the count at 1 with firstStar 6.
            if (number - firstStar == starsProc)
            {
                starsProc += 1;
                starsSuccessing.GetComponent<StarSuccessing>().Appeare(starsProc);
                if (starsProc % 3 == 0)
                {
                    sphere.GetComponent<Mesh>().StarsAward();
                }
            }
            else
            {
                starsProc = 1;
                firstStar = number;
                starsSuccessing.GetComponent<StarSuccessing>().Appeare(starsProc);
            }
            print(number + " " + firstStar + " " + starsProc);
        }

    }
}
