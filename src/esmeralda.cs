using UnityEngine;


/// <summary>
/// Gem pickup: requests the transaction, starts the speed buff, then adds value to the on-screen
/// counter.
/// </summary>
public class esmeralda : MonoBehaviour
{
    public int value;  //valor de la esmeralda
    public CambiarRotacion velocityBuffScript;  // referencia al script del buff
    public BlockchainManager blockchainManager; // referencia al BlockchainManager

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Check if the collider is the player
        if (other.gameObject.CompareTag("Player"))
        {
            // Both references must be assigned in the Inspector; a missing one throws here before
            // the counter is updated.
            blockchainManager.EnviarMoney();
            velocityBuffScript.ActivateBuff(); // activar buff
            // Destroy takes effect at the end of the frame, so the code below still runs in this
            // call.
            Destroy(gameObject);            
            // Find the esmerladaCounter instance
            esmerladaCounter coinCounter = FindObjectOfType<esmerladaCounter>();

            // Check if the instance was found before trying to increase coins
            if (coinCounter != null)
            {
                // With value 1 and a counter at 4, the display becomes "x 5".
                coinCounter.IncreaseCoins(value);
            }
            else
            {
                // Handle the case where the esmerladaCounter instance wasn't found
                Debug.LogError("Could not find esmerladaCounter script!");
            }
        }
    }
}
