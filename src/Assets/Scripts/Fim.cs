/*
 * EnterMenu loads the scene at build index 0 when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fim : MonoBehaviour
{
    public void EnterMenu()
    {
        SceneManager.LoadScene(0);
    }
}
