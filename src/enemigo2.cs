using UnityEngine;

/// <summary>
/// Rotating raycaster that destroys a Player-tagged object whose sprite colour differs from
/// wallColor.
/// </summary>
public class enemigo2 : MonoBehaviour
{    
    // Start is called before the first frame update
    public float rotationSpeed;
    public float distance;
    public Color wallColor;  //Usado para que el enemigo2 destruya paredes de un color especifico
    private Transform player;
    public SpriteRenderer playerRenderer; // para obtener la informacion del jugador
    private SpriteRenderer enemyRenderer; // private sprite renderer for the enemy's sprite

    void Start()
    {
        // Global physics setting: raycasts starting inside a collider ignore it, so this enemy
        // does not hit itself.
        Physics2D.queriesStartInColliders = false;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        playerRenderer = player.GetComponent<SpriteRenderer>();
        enemyRenderer = GetComponent<SpriteRenderer>(); // get the enemy's sprite renderer component

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);        

        // transform.right is the rotating beam direction; distance caps its length.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, distance);

        if (hit.collider != null)
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            SpriteRenderer wallRenderer = hit.collider.GetComponent<SpriteRenderer>();
            // Sums the RGB differences; above 0.01 counts as a different colour. The hit object
            // needs a SpriteRenderer.
            if (hit.collider.CompareTag("Player") && Mathf.Abs(wallRenderer.color.r - wallColor.r) + Mathf.Abs(wallRenderer.color.g - wallColor.g) + Mathf.Abs(wallRenderer.color.b - wallColor.b) > 0.01f)
            {
                Destroy(hit.collider.gameObject);
            }
        }
        else
        {
            Debug.DrawLine(transform.position, transform.position + transform.right * distance, Color.green);
        }
    }
}
