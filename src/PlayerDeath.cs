using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game-over scene once the assigned player's vida drops to zero or below.
/// </summary>
public class PlayerDeath : MonoBehaviour
{
    public int gameOverScene;
    public Player playerHealth;

    /// <summary>
    /// Checked every frame, so LoadScene may be requested again until the scene switches.
    /// </summary>
    private void Update()
    {
        // check if the player's health is 0 or less
        if (playerHealth.vida <= 0)
        {
            // load the game over scene
            SceneManager.LoadScene(gameOverScene);
        }
    }
}
