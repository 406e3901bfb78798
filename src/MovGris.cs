/*
 * Drives a ranged enemy each frame from its distance to the object tagged Player. Inside
 * lineOfSite but beyond shootingRange it walks toward the player. Within shootingRange it fires a
 * bullet prefab from bulletParent, at most once per fireRate. Once the GRIS on the same object
 * reports death, it stops moving and firing. IsMoving is read through isWalking by the animation
 * script, and the sprite flips to face the player.
 */
using UnityEngine;


public class MovGris : MonoBehaviour
{
    public float speed;

    private Transform player;

    public float lineOfSite;
    public float shootingRange;
    public float fireRate = 0.3f;
    private float nextFireTime;
    public GameObject bulletParent;
    public GameObject bullet;
    private bool IsMoving;
    public GRIS enemigo;

    [SerializeField]
    private SpriteRenderer sprite;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        enemigo = GetComponent<GRIS>();

    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector2.Distance(player.position, transform.position);
        // Example: with lineOfSite 8 and shootingRange 3, a distance of 5 walks and a distance of
        // 2 goes to the shooting branch. A distance of 9 also lands there, but it only clears
        // IsMoving.
        if (distance < lineOfSite && distance > shootingRange)
        {
            if (enemigo.Muerte() == false)
            {
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
            IsMoving = true;
            }
        }
        else if (enemigo.Muerte() == false)
        {
            IsMoving = false;
            // nextFireTime starts at 0, so the first shot comes as soon as the player is in range.
            // With fireRate 0.3, later shots are at least 0.3 seconds apart.
            if (distance <= shootingRange && nextFireTime < Time.time)
            {
                Instantiate(bullet, bulletParent.transform.position, Quaternion.identity);
                nextFireTime = Time.time + fireRate;
                IsMoving = false;
            }
        }
        else
        {
            IsMoving = false;
        }

        // Update sprite's facing direction based on player's position
        if (player.position.x > transform.position.x)
        {
            sprite.flipX = true;
        }
        else if (player.position.x < transform.position.x)
        {
            sprite.flipX = false;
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
        Gizmos.DrawWireSphere(transform.position, shootingRange);
    }
}
