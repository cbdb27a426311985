/*
 * Runs a chain of achievements whose progress lives in PlayerPrefs. "numberOfAchieve" indexes the
 * current goal in the achievements array, and each entry's state is stored under its GameObject
 * name. GameOver passes each round's score and stars to Achivments, which tests only the current
 * goal and, when it is met, calls CompleteAchievement to advance. Skip spends stars to pass the
 * current goal instead.
 */
using UnityEngine;

public class Achievements : MonoBehaviour
{
    /// <summary>
    /// Cached copy only: every method reloads it from PlayerPrefs before use.
    /// </summary>
    private int numberOfAchieve;
    public GameObject attention;
    public GameObject[] achievements;

    void Start()
    {
        numberOfAchieve = PlayerPrefs.GetInt("numberOfAchieve");
        attention.SetActive(false);
        Attention();
    }
    /// <summary>
    /// Turns the marker on if any entry is stored as 2. It never turns it off, so Start hides it
    /// first.
    /// </summary>
    private void Attention()
    {
        for(int i = 0; i < achievements.Length; i++)
        {
            if (PlayerPrefs.GetInt(achievements[i].name) == 2)
            {
                attention.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Order matters: the current entry is written 2, the index is incremented, the new entry is
    /// written 1, and then the new index is saved. From index 3, entry 3 becomes 2, entry 4 becomes
    /// 1 and the stored index becomes 4.
    /// </summary>
    void CompleteAchievement()
    {
        numberOfAchieve = PlayerPrefs.GetInt("numberOfAchieve");
        PlayerPrefs.SetInt(achievements[numberOfAchieve].name, 2);
        print(achievements[numberOfAchieve].name);
        numberOfAchieve += 1;
        PlayerPrefs.SetInt(achievements[numberOfAchieve].name, 1);
        PlayerPrefs.SetInt("numberOfAchieve", numberOfAchieve);
    }
    public void Skip()
    {
        print("Skip");
        numberOfAchieve = PlayerPrefs.GetInt("numberOfAchieve");
        print("Achieve = " + numberOfAchieve);
        // Needs the current entry at state 1 and a balance strictly above its skip price, so a
        // price of 100 needs at least 101 stars.
        if (PlayerPrefs.GetInt(achievements[numberOfAchieve].name) == 1 && PlayerPrefs.GetInt("Stars") > achievements[numberOfAchieve].GetComponent<Achieve>().priseOfSkiping)
        {
            PlayerPrefs.SetInt(achievements[numberOfAchieve].name, 3);
            achievements[numberOfAchieve].GetComponent<Achieve>().AchieveProc();
            PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") - achievements[numberOfAchieve].GetComponent<Achieve>().priseOfSkiping);
            GameObject.Find("Main Camera").GetComponent<GameOver>().starsText.text = "" + PlayerPrefs.GetInt("Stars");
            numberOfAchieve += 1;
            // Guards the last skip from indexing past the array. The index is still saved, so it
            // can end equal to achievements.Length.
            if (numberOfAchieve < achievements.Length)
            {
                PlayerPrefs.SetInt(achievements[numberOfAchieve].name, 1);
                achievements[numberOfAchieve].GetComponent<Achieve>().AchieveProc();
            }
            PlayerPrefs.SetInt("numberOfAchieve", numberOfAchieve);
        }
    }
    /// <summary>
    /// Only the case for the stored index runs, so one call advances at most one step.
    /// </summary>
    public void Achivments(int score, int stars)
    {
        print("NumberOfAchieve = " + PlayerPrefs.GetInt("numberOfAchieve"));
        numberOfAchieve = PlayerPrefs.GetInt("numberOfAchieve");
        switch (numberOfAchieve)
        {
            case 0:
                if (score >= 5)
                {
                    CompleteAchievement();
                }
                break;
            case 1:
                if (stars >= 10)
                {
                    CompleteAchievement();
                }
                break;
            case 2:
                // Cumulative goals add this round's value to a saved total even when the goal is
                // not met, so rounds of 30 then 25 reach 55 and complete it.
                PlayerPrefs.SetInt("Collect50Points", PlayerPrefs.GetInt("Collect50Points") + score);
                if (PlayerPrefs.GetInt("Collect50Points") >= 50)
                {
                    CompleteAchievement();
                }
                break;
            case 3:
                PlayerPrefs.SetInt("Collect75Stars", PlayerPrefs.GetInt("Collect75Stars") + stars);
                if (PlayerPrefs.GetInt("Collect75Stars") >= 75)
                {
                    CompleteAchievement();
                }
                break;
            case 4:
                if (score >= 20)
                {
                    CompleteAchievement();
                }
                break;
            case 5:
                if (stars >= 25)
                {
                    CompleteAchievement();
                }
                break;
            case 6:
                PlayerPrefs.SetInt("Collect250Points", PlayerPrefs.GetInt("Collect250Points") + score);
                if (PlayerPrefs.GetInt("Collect250Points") >= 250)
                {
                    CompleteAchievement();
                }
                break;
            case 7:
                PlayerPrefs.SetInt("Collect500Stars", PlayerPrefs.GetInt("Collect500Stars") + stars);
                if (PlayerPrefs.GetInt("Collect500Stars") >= 500)
                {
                    CompleteAchievement();
                }
                break;

            case 8:
                if (stars >= 50)
                {
                    CompleteAchievement();
                }
                break;
            case 9:
                if (score >= 50)
                {
                    CompleteAchievement();
                }
                break;
        }
    }
}
