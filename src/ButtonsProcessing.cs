/*
 * Handles the main-menu buttons: each panel method hides the start panel and score and shows one
 * target panel. RewardVideo shows an Appodeal rewarded video only when one is loaded, then
 * registers this object for its callbacks. Of those callbacks only onRewardedVideoFinished changes
 * state: it adds 100 stars in PlayerPrefs and refreshes the counter on the Main Camera's GameOver.
 * The rest just log.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsProcessing : MonoBehaviour, IRewardedVideoAdListener
{    
    public GameObject rocketShopPanel;
    public GameObject m_camera;
    public GameObject startPanel;
    public GameObject score;
    public GameObject earth;
    public GameObject moon;
    public GameObject planetShopPanel;
    public GameObject achievements;
    public GameObject settings;

    void Start()
    {
        // The rocket shop starts hidden, and the other panels keep their scene state.
        rocketShopPanel.SetActive(false);
    }
    public void Achievements()
    {
        startPanel.SetActive(false);
        score.SetActive(false);
        settings.SetActive(false);
        achievements.SetActive(true);
    }
    public void Instagram()
    {
        Application.OpenURL("https://www.instagram.com/example_developer/");
    }
    public void PlanetShop()
    {
        startPanel.SetActive(false);
        score.SetActive(false);
        planetShopPanel.SetActive(true);
    }
    public void RocketShop()
    {
        startPanel.SetActive(false);
        score.SetActive(false);
        rocketShopPanel.SetActive(true);
    }

    public void Exit()
    {
        // Reloads the scene at build index 0 rather than quitting.
        Application.LoadLevel(0);
    }
    public void RewardVideo()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                Appodeal.show(Appodeal.REWARDED_VIDEO);
                // Callbacks are registered after show and only when a video was loaded, so other
                // ad events reach no listener here.
                Appodeal.setRewardedVideoCallbacks(this);
            }
    }
    public void onRewardedVideoLoaded(bool isPrecache)
    {
        print("Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onRewardedVideoShown()
    {
        print("Video shown");
    }

    public void onRewardedVideoClosed(bool finished)
    {
        print("Video closed");
    }

    public void onRewardedVideoFinished(double amount, string name)
    {
        PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") + 100);
        GameObject.Find("Main Camera").GetComponent<GameOver>().starsText.text = "" + PlayerPrefs.GetInt("Stars");
        print("Reward: " + amount + " " + name);
    }

    public void onRewardedVideoExpired()
    {
        print("Video expired");
    }
}
