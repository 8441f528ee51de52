/*
 * EnterGame loads the scene at build index 1 when called.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class Jogar : MonoBehaviour
{

    public void EnterGame()
    {
        SceneManager.LoadScene(1);
    }
}
