/*
 * Moves a Rigidbody2D at moveSpeed from normalized axis input and tracks integer health. Input is
 * read in Update and applied in FixedUpdate through MovePosition, and TakeDamage logs a death
 * message once health reaches zero or below.
 */
using UnityEngine;
using TMPro;



public class MovimientoJugador : MonoBehaviour
{
    public int maxHealth = 100;
    int currentHealth;

    public float moveSpeed = 5f;

    Rigidbody2D rb;

    Vector2 movement;

    void Start()
    {
        currentHealth = maxHealth;
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");

        movement = movement.normalized;

    }

    void FixedUpdate()
    {
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
   
    }



    public void TakeDamage(int damage)
    {
        currentHealth -= damage;

        if (currentHealth <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        Debug.Log("Character died!");
    }

  
}
