using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Any non-zero result_gdpr skips the GDPR scene; a missing key reads 0.
/// </summary>
public class loading : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("result_gdpr", 0) != 0)
        {
            SceneManager.LoadScene("AppodealDemo");
        }
        else
            SceneManager.LoadScene("GDPR");
    }
}
