/*
 * A chasing enemy. While the object tagged Player is within lineOfSite and the GRIS on this object
 * is alive, it moves toward the player. When it touches the player within attackRange, it deals
 * attackDamage. IsMoving is exposed through isWalking, and the sprite flips to face the player
 * each frame.
 */
using UnityEngine;

public class fantasmas : MonoBehaviour
{
    public float speed;
    private Transform player;
    public float lineOfSite;
    public float attackRange;
    public float attackDamage = 10f;
    private bool IsMoving;
    public GRIS enemigo;

    [SerializeField]
    private SpriteRenderer sprite;

    void Start()
    {        
        player = GameObject.FindGameObjectWithTag("Player").transform;
        enemigo = GetComponent<GRIS>();
    }

    void Update()
    {
         // If the enemy is dead but the player is within lineOfSite, neither branch changes
         // IsMoving, so it keeps its last value.
         if (Vector2.Distance(player.position, transform.position) < lineOfSite)
        {
            if (enemigo.Muerte() == false)
            {
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
            IsMoving = true;
            }
        }
        else
        {
            IsMoving = false;
        }

        // When both x values are equal, flipX stays as it was.
        if (player.position.x > transform.position.x)
        {
            sprite.flipX = true;
        }
        else if (player.position.x < transform.position.x)
        {
            sprite.flipX = false;
        }
    }
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            var distanceToPlayer = Vector2.Distance(player.position, transform.position);
            // Touching is not enough on its own, because distance is measured between transform
            // positions. With attackRange 1, a touch at a centre distance of 1.5 deals no damage.
            if (distanceToPlayer <= attackRange)
            {
                // attack hit: damage the player and reduce the player's health
                player.GetComponent<Player>().TomarDaño(attackDamage);
                // Besides TomarDaño, lowers the bar value HP_Min by the same damage and raises the
                // damage flag on the player.
                Player hitPlayer = collision.gameObject.GetComponent<Player>();
                hitPlayer.damage_ = true;
                // HP_Min drops by attackDamage on top of the TomarDaño call above.
                hitPlayer.HP_Min = hitPlayer.HP_Min - attackDamage;
            }
            
            
        }
    }

    public bool isWalking()
    {
        return IsMoving;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, lineOfSite);
        Gizmos.DrawWireSphere(transform.position, attackRange);
    }
}
