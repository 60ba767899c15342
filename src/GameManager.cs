/*
 * Pauses or resumes play by setting the global time scale and the master audio volume together,
 * and can reload the current scene or return to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    void Start()
    {
        Pause(false);
    }
    void Update()
    {
    }

    public void Pause(bool state)
    {
        if (state == true)
        {
            Time.timeScale = 0;
            AudioListener.volume = 0f;
        }
        else if (state == false)
        {
            Time.timeScale = 1;
            AudioListener.volume = 1f;
        }
    }

    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        // Audio stays muted after the reload until Pause(false) runs, as Start does.
        AudioListener.volume = 0f;
    }

    //BUTTONS METHOD
    public void MainMenuButton(string btnName)
    {
        // Time and audio are restored first so a paused scale of 0 doesn't carry into the menu.
        Time.timeScale = 1;
        AudioListener.volume = 1f;
        switch (btnName)
        {
            case "MainMenu":
                SceneManager.LoadScene("Menu");
                break;
        }
    }
}
