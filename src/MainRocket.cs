/*
 * On first run unlocks and selects the first rocket, then tints this object with the selected
 * rocket's colors.
 */
using UnityEngine;

public class MainRocket : MonoBehaviour
{
    public GameObject[] rockets;

    // Start is called before the first frame update
    void Start()
    {
        // The flag reads 0 only until it is first written; setting it to 100 keeps the default
        // unlock from running again.
        if (PlayerPrefs.GetInt("FirstStartA") == 0)
        {
            PlayerPrefs.SetString(rockets[0].name, "OPEN");
            PlayerPrefs.SetString("SelectedRocket", rockets[0].name);
            PlayerPrefs.SetInt("FirstStartA", 100);
        }
        SetRocket();
    }

    public void SetRocket()
    {
        for (int i = 0; i < rockets.Length; i++)
        {
            if (PlayerPrefs.GetString("SelectedRocket") == rockets[i].name)
            {
                // Material slots 3 and 2 are copied slot to slot. With duplicate names the last
                // match wins, and with no match the colors stay unchanged.
                Color bottomColor = rockets[i].GetComponent<MeshRenderer>().materials[3].color;
                Color topColor= rockets[i].GetComponent<MeshRenderer>().materials[2].color;
                gameObject.GetComponent<MeshRenderer>().materials[3].color = bottomColor;
                gameObject.GetComponent<MeshRenderer>().materials[2].color = topColor;
            }
        }
    }
}
