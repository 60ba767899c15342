/*
 * Counts down a timer shown as a radial image fill. At zero it opens a menu, mutes audio and
 * freezes time, and it shows an interstitial ad if one is ready. Refill restores the full time and
 * undoes the freeze.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimerReduce : MonoBehaviour
{
    public Image countdownText;
    public float timeLeft = 5.0f;
    float fillAmount;
    /// <summary>
    /// Full refill length in seconds. The fill is timeLeft / fullTime, so the 5-second start shows 5 /
    /// 120 ≈ 0.04 of the bar.
    /// </summary>
    float fullTime = 120;
    public GameObject AdPanel;
    public bool FirstTime;
    public GameObject menu; //For Ad
    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    void Start()
    {
        AdPanel.SetActive(false);
        FirstTime = true;
    }

    void FixedUpdate()
    {
        // The fill is set before the subtraction, so the bar shows the value from one step
        // earlier.
        countdownText.fillAmount = timeLeft / fullTime;
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0.0f)
        {
            menu.SetActive(true);
            // FirstTime keeps the ad coroutine from starting again until Refill resets it.
            if (FirstTime)
            {
                if (PlayerPrefs.GetInt("Interstitial Ready") == 1)
                {
                    StartCoroutine(Adtimer());
                }
                FirstTime = false;
            }
            AudioListener.volume = 0f;
            // With a time scale of 0 FixedUpdate stops being called, so the countdown halts here
            // until Refill sets the scale back to 1.
            Time.timeScale = 0;
        }
    }

    public void Refill()
    {
        if (gameObject.activeInHierarchy == true)
        {
            Debug.Log("Refill Button Pressed");
            AdmobAd.Instance().LoadInterstitialAd(true);
            if (GoogleAnalyticsV3.instance)
            {
                GoogleAnalyticsV3.instance.LogScreen("Refill Button Pressed"); //Analytics
            }
            // A refill sets the full 120 seconds, not the 5-second starting value.
            timeLeft = fullTime;
            menu.SetActive(false);
            FirstTime = true;
            AudioListener.volume = 1f;
            Time.timeScale = 1;
            IAS_Manager.Instance.ResetMainBanners();
        }
    }

    IEnumerator Adtimer()
    {
        AdPanel.SetActive(true);

        // Realtime waits are used because Time.timeScale is 0 when this coroutine runs, and scaled
        // waits would never finish.
        yield return new WaitForSecondsRealtime(2);
        AdmobAd.Instance().ShowInterstitialAd();
        yield return new WaitForSecondsRealtime(1);
        Debug.Log("ContinuebuttonAdmob*****************");
        AdPanel.SetActive(false);
    }
}
