/*
 * Menu buttons: one loads build index 1 asynchronously, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void JugarVideoJuego()
    {
        SceneManager.LoadSceneAsync(1);
    }

    public void QuitarJuego()
    {
        Application.Quit();
    }
}
