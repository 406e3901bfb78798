using UnityEngine;

/// <summary>
/// Enemy bullet that re-aims at the player every frame and is destroyed 2 seconds after the first
/// frame.
/// </summary>
public class Balaenemigo : MonoBehaviour
{
    // es una variable create para implantar el daño que el objeto va hacer
    [SerializeField]
    private float daño;  
    GameObject target;  // the enemy's target
    public float speed; // move speed
    Rigidbody2D bulletRB; 

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the bullet keeps steering toward the player's current position.
        bulletRB = GetComponent<Rigidbody2D>();
        target = GameObject.FindGameObjectWithTag("Player");
        Vector2 moveDir = (target.transform.position - transform.position).normalized * speed;
        bulletRB.velocity = moveDir;
        // Repeated every frame; the first call fixes the 2-second lifetime.
        Destroy(gameObject, 2f); //Lifetime = 2 seconds
    }
}
