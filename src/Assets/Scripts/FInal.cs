/*
 * Loads the scene at build index 2 when any collider enters, with no tag check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FInal : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        SceneManager.LoadScene(2);
    }
}
