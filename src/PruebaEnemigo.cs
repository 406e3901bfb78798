/*
 * An enemy that patrols a waypoint list, pausing waitTime seconds at each, and hurts the Player on
 * contact. When damage brings vida to zero or below, it is flagged dead, the parent Spawnerpuerta
 * is told and the object is destroyed one second later.
 */
using UnityEngine;

public class PruebaEnemigo : MonoBehaviour
{
    public Transform[] waypoints;
    public float waitTime = 2f;
    public float speed = 2f;
    private int currentWaypointIndex;
    private float timer;
    public int damage = 10;

    [SerializeField]
    public float vida;
    private Spawnerpuerta spawnDoor;
    public bool isDead;
    [SerializeField]
    private Player play;

    void Start()
    {
        spawnDoor = GetComponentInParent<Spawnerpuerta>();
        play = FindAnyObjectByType<Player>();
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, waypoints[currentWaypointIndex].position, speed * Time.deltaTime);

        // The timer only grows while within 0.1 of the waypoint. With waitTime 2 and three
        // waypoints, the order runs 0, 1, 2, 0 with a two-second stop at each.
        if (Vector3.Distance(transform.position, waypoints[currentWaypointIndex].position) < 0.1f)
        {
            timer += Time.deltaTime;
            if (timer >= waitTime)
            {
                currentWaypointIndex = (currentWaypointIndex + 1) % waypoints.Length;
                timer = 0;
            }
        }
    }    

    void OnCollisionEnter2D(Collision2D collision)
{
    // Check if the collision object has the "Player" tag
    foreach (var contact in collision.contacts){
    // Only the first contact tagged Player applies damage, and break keeps one collision from
    // hitting several times.
    if (contact.collider.CompareTag("Player"))
    {
        // Get the player script and damage the player
        Player player = collision.gameObject.GetComponent<Player>();
        player.damage_ = true;
       // HP_Min is lowered by the same damage that TomarDaño receives.
       player.HP_Min = player.HP_Min - damage;
        player.TomarDaño(damage);
        break;
    }
    }
    
}

    public void TomarDaño(float daño)
    {
        vida -= daño;
        if (vida <= 0)
        {
            isDead = true;
           
            OnDeath();
            Destroy(gameObject,1f);
        }
    }
     public void OnDeath()
    {
        spawnDoor.OnEnemyDeath();
    }
}
