/*
 * Shows the menu on start; PlayGame reveals the loading object and loads a scene picked from the
 * saved "level" value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoad : MonoBehaviour
{
    public GameObject loading;
    public GameObject menu;
    void Start()
    {
        menu.SetActive(true);
        loading.SetActive(false);
    }

    public void PlayGame()
    {
        loading.SetActive(true);
        // Level 5 or above picks build index 1 to 4 at random, because the integer upper bound of
        // Random.Range is exclusive.
        if (PlayerPrefs.GetInt("level") >= 5)
        {
            SceneManager.LoadScene(Random.Range(1,5));
        }

        else
        {
            if (PlayerPrefs.GetInt("level") == 0)
            {
                PlayerPrefs.SetInt("level", 1);
            }
            SceneManager.LoadScene(PlayerPrefs.GetInt("level", 1));
        }

    }
}
