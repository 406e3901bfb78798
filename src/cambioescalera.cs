using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by build index when the player enters this trigger.
/// </summary>
public class cambioescalera : MonoBehaviour
{
    public int sceneToLoad;
   /// <summary>
   /// The collider needs Is Trigger set for this callback to fire.
   /// </summary>
   private void OnTriggerEnter2D(Collider2D collision)
    {
        // Check if the collider belongs to the player
        if (collision.gameObject.CompareTag("Player"))
        {
            // Load the desired scene
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}
