/*
 * Toggles pause with a configurable key by showing a menu and setting Time.timeScale to 0. Other
 * scripts read the state through the static isPaused flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pausa : MonoBehaviour
{
    public GameObject pauseMenu;
    public KeyCode pauseKey;
    public static bool isPaused = false;

    void Start()
    {
        pauseMenu.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(pauseKey))
        {
            if (isPaused)
            {
                ResumeGame();
            }
            else
            {
                PauseGame();
            }
        }
    }

    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0;
        isPaused = true;
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        isPaused = false;
    }
    public void GoMainMenu()
    {

        Time.timeScale = 1;//SE REANUDA EL TIEMPO
        isPaused = false;
        // isPaused is static and survives a scene load, so it is cleared before returning to scene
        // 0.
        SceneManager.LoadScene(0);//VA AL MENU
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
