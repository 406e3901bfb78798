/*
 * A bullet aimed once at start toward the object tagged Player, moving at speed 20 and living two
 * seconds. On hitting the player it applies TomarDaño, lowers HP_Min on the Player found at start,
 * then destroys itself.
 */
using UnityEngine;

public class bala2 : MonoBehaviour
{
    [SerializeField]
    private float daño;
    private float speed = 20f;
    GameObject target;
    Rigidbody2D rb2D;
    [SerializeField]
    private Player player;


    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        target = GameObject.FindGameObjectWithTag("Player");
        // The direction is fixed at spawn, so the bullet flies straight and does not follow the
        // player afterwards.
        Vector2 moveDir = (target.transform.position - transform.position).normalized * speed;
        rb2D.velocity = moveDir;
        Destroy(gameObject, 2f); //Lifetime = 2 seconds

        player = FindAnyObjectByType<Player>();

    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<Player>().TomarDaño(daño);
            // Sets the flag on the player found at start and lowers that player's HP_Min by daño.
            player.damage_ = true;
            player.HP_Min -= daño;
            Destroy(gameObject);
        }
        else
            player.damage_ = false;
    }

}
