/*
 * Teleports the object tagged Player to the portal's x and y when the player enters this trigger.
 * The Vector2 conversion sets z to zero.
 */
using UnityEngine;

public class TP2 : MonoBehaviour
{
    public Transform portal;

    private GameObject player;

    private void Start()
    {
        player = GameObject.FindWithTag("Player");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            player.transform.position = new Vector2(portal.position.x, portal.position.y);
        }
    }
}
