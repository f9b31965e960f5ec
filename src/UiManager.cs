/*
 * Holds the level-end UI through a static instance set in Awake. LevelComplete and playerfail
 * start coroutines that wait, show the win or loss panel, play a sound and vibrate when an
 * AudioManager exists, then show an Android ad. Start caches a Chartboost interstitial and writes
 * the saved level into the label.
 */
using ChartboostSDK;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public GameObject winpanel, losspanel;
    public Text levelNo;
    bool isAdShow;

    private void Awake()
    {
        // Awake runs before any Start, so other scripts can use instance from their Start on; the
        // last one to wake replaces it.
        instance = this;
    }
    void Start()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        winpanel.SetActive(false);
        losspanel.SetActive(false);
        isAdShow = false;
        levelNo.text = "关卡 " + PlayerPrefs.GetInt("level",1).ToString();
    }
    /// <summary>
    /// Up to level 4 the saved level tracks the build index. From the last scene, level 4, on, the
    /// counter still rises while scenes repeat randomly.
    /// </summary>
    public void nextlevel()
    {
        
            // For example, saved level 4 becomes 5 with a random scene, while saved level 2 in
            // build index 2 saves and loads 3.
            if (PlayerPrefs.GetInt("level") >= 4)
            {
            int randomScene = Random.Range(1, 5);
            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
            SceneManager.LoadScene(randomScene);
            }

        else
        {
          PlayerPrefs.SetInt("level", SceneManager.GetActiveScene().buildIndex + 1);
            SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1));
        }
            
    }
    public void restartlevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Ads()
    {
        // isAdShow allows one attempt per scene load; after showing, another interstitial is
        // cached for later.
        if(!isAdShow)
        {
            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.showInterstitial(CBLocation.Default);
                Chartboost.cacheInterstitial(CBLocation.Default);
            }
            else
                Chartboost.cacheInterstitial(CBLocation.Default);

            isAdShow = true;
        }
       
    }
    public void Vibrations()
    {
        Handheld.Vibrate();
    }
    public void LevelComplete()
    {
        StartCoroutine(onwinpanel());
    }
    IEnumerator onwinpanel()
    {

        yield return new WaitForSeconds(3.5f);
        winpanel.SetActive(true);
        if (AudioManager.instance)
        {
            AudioManager.instance.Play("LevelCom");
            instance.Vibrations();
        }

        AndroidUnity.Instance.ShowAd();


    }

    public void playerfail()
    {
        StartCoroutine(onlosspanel());
    }

    IEnumerator onlosspanel()
    {
        // The loss panel waits 3 s, half a second less than the win panel.
        yield return new WaitForSeconds(3f);
        if (AudioManager.instance)
        {
            AudioManager.instance.Play("LevelFail");
            instance.Vibrations();
        }
        losspanel.SetActive(true);

        AndroidUnity.Instance.ShowAd();

    }

}
