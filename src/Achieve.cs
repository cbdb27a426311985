/*
 * Shows one achievement's progress, stored in PlayerPrefs under this GameObject's name: 0 is
 * locked, 1 skippable, 2 ready to collect and 3 collected. Start fills the reward and price labels
 * and draws the state. CollectReward moves 2 to 3, adds the reward to the shared "Stars" count and
 * redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achieve : MonoBehaviour
{
    public GameObject blockingPanel;
    public GameObject skipBttn;
    public GameObject collectBttn;
    public GameObject text;
    public GameObject image;
    public int reward;
    public int priseOfSkiping;
    public Text rewardText;
    public Text priseText;

    // Start is called before the first frame update
    void Start()
    {
        rewardText.text = "" + reward;
        priseText.text = "" + priseOfSkiping;
        AchieveProc();
    }

    public void CollectReward()
    {
        // A missing key reads as 0, so only an achievement already set to 2 can be collected, and
        // a second tap finds 3 and does nothing.
        if (PlayerPrefs.GetInt(gameObject.name) == 2)
        {
            // The state is saved as 3 before AchieveProc so the redraw shows the collected image
            // in place of the collect text.
            PlayerPrefs.SetInt(gameObject.name, 3);

            GetComponentInParent<AudioSource>().Play();
            AchieveProc();

            PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") + reward);
            GameObject.Find("Main Camera").GetComponent<GameOver>().starsText.text = "" + PlayerPrefs.GetInt("Stars");
        }
    }

    public void AchieveProc()
    {
        print(PlayerPrefs.GetInt(gameObject.name));
        if (PlayerPrefs.GetInt(gameObject.name) > 0)
        {
            blockingPanel.SetActive(false);
            skipBttn.SetActive(true);
            collectBttn.SetActive(false);
            // Values above 3 also take this branch but match neither inner check, so text and
            // image stay as they were.
            if (PlayerPrefs.GetInt(gameObject.name) > 1)
            {
                skipBttn.SetActive(false);
                collectBttn.SetActive(true);
                if (PlayerPrefs.GetInt(gameObject.name) == 2)
                {
                    text.SetActive(true);
                    image.SetActive(false);
                }
                if (PlayerPrefs.GetInt(gameObject.name) == 3)
                {
                    text.SetActive(false);
                    image.SetActive(true);
                }
            }
            else
            {
                skipBttn.SetActive(true);
                collectBttn.SetActive(false);
            }
        }
        else
        {
            blockingPanel.SetActive(true);
        }
    }
}
