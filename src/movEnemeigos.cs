/*
 * Enemy that patrols its waypoints in a loop, pauses at each one, turns its sprite toward the
 * object tagged Player, damages a Player it collides with, and loses vida through TomarDaño. On
 * death it calls OnEnemyDeath on a Spawnerpuerta found on itself or a parent, then is destroyed
 * one second later.
 */
using TMPro;
using UnityEngine;

public class movEnemeigos : MonoBehaviour
{
    private Transform player;

    public float lineOfSite;
    public float shootingRange;
    public float fireRate = 0.3f;
    private float nextFireTime;
    public GameObject bulletParent;

    public GameObject bullet;

    private bool IsMoving;

    [SerializeField]
    private SpriteRenderer sprite;

    public Transform[] waypoints;

    public float waitTime = 2f;
    public float speed = 2f;
    public int damage = 10;

    private int currentWaypointIndex;
    private float timer;
    [SerializeField]
    public float vida;
    private Spawnerpuerta spawnDoor;

    public bool isDead;

    [SerializeField]
    public Player play;




    void Start()
    {
        // An object tagged Player must be in the scene when Start runs.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        spawnDoor = GetComponentInParent<Spawnerpuerta>();
        play = FindAnyObjectByType<Player>();

    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, waypoints[currentWaypointIndex].position, speed * Time.deltaTime);

        // Within 0.1 units the enemy counts as arrived and begins waiting.
        if (Vector3.Distance(transform.position, waypoints[currentWaypointIndex].position) < 0.1f)
        {
            timer += Time.deltaTime;
            IsMoving = false;
  
            if (timer >= waitTime)
            {

                // The modulo wraps the index: with three waypoints it goes 0, 1, 2, 0.
                currentWaypointIndex = (currentWaypointIndex + 1) % waypoints.Length;
                timer = 0f;
                IsMoving = true;
            }
        }
        else
        {
            // IsMoving is true while travelling and false while waiting at a waypoint.
            IsMoving = true;
        }

    

        // Equal x positions leave the current flip unchanged.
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

    void OnCollisionEnter2D(Collision2D collision)
    {

        // The first contact with the player applies the damage once for the whole collision.
        foreach (ContactPoint2D hit in collision.contacts)
        {

            if (hit.collider.CompareTag("Player"))
            {
                Player targetObject = collision.gameObject.GetComponent<Player>();
                

                targetObject.damage_ = true;

                // Damage is taken both from HP_Min, which the bar shows, and from vida through
                // TomarDaño.
                targetObject.HP_Min -= damage;
                targetObject.TomarDaño(damage);
                break;
             

            }
        }
    }

    public void TomarDaño(float daño)
    {
        vida -= daño;
        // Hits during the one-second delay can call OnDeath again, and Spawnerpuerta ignores every
        // call after its first spawn.
        if (vida <= 0)
        {
            isDead = true;
            OnDeath();
            Destroy(gameObject, 1f);
        }
    }

   

    public void OnDeath()
    {
        spawnDoor.OnEnemyDeath();
       
    }

}
