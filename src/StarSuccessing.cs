using UnityEngine;
using UnityEngine.UI;

public class StarSuccessing : MonoBehaviour
{
    public float showTime = 1.0f;
    private float timeLeft;

    /// <summary>
    /// Shows the chain count as "NX" for showTime seconds; hidden otherwise.
    /// </summary>
    public void Appeare(int amount)
    {
        GetComponent<Text>().text = amount + "X";
        timeLeft = showTime;
        gameObject.SetActive(true);
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
