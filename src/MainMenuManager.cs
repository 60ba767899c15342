/*
 * Runs the main menu: it keeps the screen awake and preloads an interstitial ad. On the
 * "Environment" button it swaps the menu music for the play sound and shows the ad if a saved flag
 * says one is ready. It then loads GamePlay two seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenuManager : MonoBehaviour
{
    public string moreGamesLink;
    public GameObject menu; //For Ad
    AudioSource MainSound;
    public AudioSource PlayButtonSound;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AdmobAd.Instance().LoadInterstitialAd(true);
        // Find returns null if no active object named "MainSound" exists, and this line then
        // throws.
        MainSound = GameObject.Find("MainSound").GetComponent<AudioSource>();
    }
    void Start()
    {
        MainSound.enabled = true;
        PlayButtonSound.enabled = false;
    }

    IEnumerator MainPlay()
    {
        PlayButtonSound.enabled = true;
        MainSound.enabled = false;
        if (PlayerPrefs.GetInt("Interstitial Ready") == 1)
        {
            AdmobAd.Instance().ShowInterstitialAd();
        }
        Debug.Log("AdLoad****************");
        menu.SetActive(true);
        // WaitForSeconds uses scaled time, so this delay only ends while Time.timeScale is
        // nonzero.
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("GamePlay");
    }

    public void MainMenuButton(string btnName)
    {
        switch (btnName)
        {
            case "Environment":
                StartCoroutine(MainPlay());
                break;
            case "MoreGames":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                break;
        }
    }
}
