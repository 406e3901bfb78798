using UnityEngine;
using TMPro;


/// <summary>
/// Multiplies the player's velocity by velocityMultiplier for buffDuration seconds, showing a
/// countdown.
/// </summary>
public class velocityBuff : MonoBehaviour
{
    public Rigidbody2D playerRigidbody;
    public float buffDuration = 10f;
    public float velocityMultiplier = 2f;
    public TMP_Text timeRemainingText;  // text element to display the remaining time

    private float timer;
    private bool isBuffActive;

    private void Update()
    {
        if (isBuffActive)
        {
            // The text shows one decimal place: after 2.46 s of a 10 s buff it reads 7.5.
            timer -= Time.deltaTime;
            timeRemainingText.text = "Tiempo restante: " + timer.ToString("F1") + " seconds";

            if (timer <= 0f)
            {
                DeactivateBuff();
            }
        }
    }

    public void ActivateBuff()
    {
        isBuffActive = true;
        timer = buffDuration;
        // Scales only the current velocity; later velocity changes are not multiplied.
        playerRigidbody.velocity *= velocityMultiplier;  // multiply the velocity by the multiplier
    }

    public void DeactivateBuff()
    {
        isBuffActive = false;
        // Divides the current velocity, not the velocity saved at activation.
        playerRigidbody.velocity /= velocityMultiplier;  // divide the velocity by the multiplier to return
    }
}
