/*
 * Scene-change and quit handlers: load scene index 1 asynchronously, or load the scene index
 * stored in cambioesc.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPrincip : MonoBehaviour
{ 
    #region Escenas
    public int cambioesc;
    public void PlayGame()
    {
        SceneManager.LoadSceneAsync(1);
        
    }
    public void cambio(){
        SceneManager.LoadScene(cambioesc);
    }
    
    #endregion
    public void QuitGame()
    {
        Application.Quit();
    }
}
