/*
 * Start sets a fullscreen 1920x1080 resolution; the handlers load scene 3 or scene 0, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    private void Start()
    {
        Screen.SetResolution(1920, 1080, true);
    }


    public void PlayGame ()
    {
        SceneManager.LoadScene(3);
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void EnterMenu()
    {
        SceneManager.LoadScene(0);
    }
}
