/*
 * Fills four progress labels from the saved totals that Achievements keeps, capping each display
 * at its goal, so a total of 63 toward 50 shows "50/50". It reads once in Awake, so the labels do
 * not change while it stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Results : MonoBehaviour
{
    public Text achieveOne;
    public Text achieveTwo;
    public Text achieveTree;
    public Text achieveFour;
    
    void Awake()
    {
        achieveOne.text = "" + PlayerPrefs.GetInt("Collect50Points") + "/50";
        if (PlayerPrefs.GetInt("Collect50Points") >= 50)
        {
            achieveOne.text = "50/50";
        }
        achieveTwo.text = "" + PlayerPrefs.GetInt("Collect75Stars") + "/75";
        if (PlayerPrefs.GetInt("Collect75Stars") >= 75)
        {
            achieveTwo.text = "75/75";
        }
        achieveTree.text = "" + PlayerPrefs.GetInt("Collect250Points") + "/250";
        if (PlayerPrefs.GetInt("Collect250Points") >= 250)
        {
            achieveTree.text = "250/250";
        }
        achieveFour.text = "" + PlayerPrefs.GetInt("Collect500Stars") + "/500";
        if (PlayerPrefs.GetInt("Collect500Stars") >= 500)
        {
            achieveFour.text = "500/500";
        }
    }
}
