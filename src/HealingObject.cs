using UnityEngine;

/// <summary>
/// One-time pickup that heals the Inspector-assigned Player by healAmount, then removes itself.
/// </summary>
public class HealingObject : MonoBehaviour
{
    public int healAmount = 10;
    public Player playerHealth;

    void Start()
    {
        // Only logs; a missing reference still throws on the first pickup.
        if (playerHealth == null)
        {
            Debug.LogError("Healing object: playerHealth script is not assigned.");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // check if the collider that entered the trigger is the player
        if (collision.gameObject.CompareTag("Player"))
        {
            // heal the player
            playerHealth.Heal(healAmount);
            Destroy(gameObject); // destroy the healing object
        }
    }
}
