/*
 * Scene navigation for UI buttons: loads the scene at build index scene or the scene named menu
 * asynchronously, or quits the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Continuar : MonoBehaviour
{
    public int scene;
    public string menu;
    
    public void Menu()
    {
        SceneManager.LoadSceneAsync(menu);
    }

    public void PlayGame()
    {
        SceneManager.LoadSceneAsync(scene);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
