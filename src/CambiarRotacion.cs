/*
 * Moves a 2D player from raw axis input by setting its Rigidbody2D velocity every frame, flips its
 * sprite toward the last horizontal direction, and runs a timed speed buff. Update calls
 * HandleMovement, then counts the buff timer down on a text label until the buff ends. Movement
 * and flipping are skipped while the static Pausa.isPaused flag is set, and a dead Player on the
 * same object gets zero velocity.
 */
using UnityEngine;
using TMPro;

public class CambiarRotacion : MonoBehaviour
{
    [SerializeField]
    private float velocidad = 10f;
    [Header("MovimientoJugador")]
    private Rigidbody2D rb2D;
    private Vector3 moveDir;
    private float movimientoX;
    private float movimientoY;

    public SpriteRenderer personaje;

    private bool isFacingleft;

    private bool isMoving;

    private Player player;

    public float buffDuration = 10f; 
    public TMP_Text timeRemainingText; 
    public float velocityMultiplier = 2f; // Multiplicador de velocidad durante el buff

    private float timer;
    private bool isBuffActive;



    /// <summary>
    /// Both components come from this object, so HandleMovement relies on Start having run first.
    /// </summary>
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        player = GetComponent<Player>();
    }

    void Update()
    {
        HandleMovement();

        if (isBuffActive)
        {
            timer -= Time.deltaTime;
            timeRemainingText.text = "Tiempo restante: " + timer.ToString("F1") + " segundos";

            // Example: with buffDuration 10 the label counts down from 10.0 to about 0.0, then the
            // buff ends.
            if (timer <= 0f)
            {
                DeactivateBuff();
            }
        }
    }

    public void HandleMovement()
    {

        movimientoX = Input.GetAxisRaw("Horizontal");
        movimientoY = Input.GetAxisRaw("Vertical");

        // Normalizing keeps diagonal speed equal to straight speed: input (1,1) becomes about
        // (0.71,0.71).
        moveDir = new Vector3(movimientoX, movimientoY).normalized;
        
        if(!Pausa.isPaused)
        {
            if (player.dead == false)
            {
                if (isBuffActive)
                {
                    rb2D.velocity = moveDir * velocidad * velocityMultiplier; // Aplica el multiplicador de velocidad
                }
                else
                {
                    rb2D.velocity = moveDir * velocidad; // Velocidad normal
                }
            }
            else
            {
                rb2D.velocity = Vector3.zero;
            }

            // Calcular la rotación del personaje
            if (moveDir != Vector3.zero)
            {
        
                // Invertir la rotación si el personaje se mueve hacia la izquierda
                if (moveDir.x != 0)
                {
                    // Pure vertical input keeps the previous facing, because the flag only changes
                    // when x is nonzero.
                    isFacingleft = moveDir.x < 0;
                }
                Rotation(isFacingleft);
            }
        }

        // This runs even while paused, so isWalking follows raw input then too.
        isMoving = moveDir != Vector3.zero;

       

    }

    public bool isWalking()
    {
        return isMoving;
    }

    void Rotation(bool isFacingleft)
    {
        if (isFacingleft)
        {
            personaje.flipX = true;
        }

        else
        {
            personaje.flipX = false;
        }

    }
    public void ActivateBuff()
    {
        isBuffActive = true;
        // Calling this while the buff is active restarts the timer at buffDuration instead of
        // adding time.
        timer = buffDuration;
        rb2D.velocity *= velocityMultiplier; // Aplica el multiplicador de velocidad
        rb2D.velocity = moveDir*velocidad*velocityMultiplier;
    }

    public void DeactivateBuff()
    {
        isBuffActive = false;
        rb2D.velocity /= velocityMultiplier; // Restablece la velocidad a su valor original
    }



}
