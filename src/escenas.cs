/*
 * Loads the scene named escena when an object tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class escenas : MonoBehaviour
{
    public string escena;
    public int esc;
    
private void OnTriggerEnter2D(Collider2D colision)
{
    if (colision.CompareTag("Player")){
        
        SceneManager.LoadScene(escena);

    }
}
}
