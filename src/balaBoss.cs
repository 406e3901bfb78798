/*
 * Moves along its local up axis each frame. On entering a trigger tagged Boss, it deals daño to
 * that object's PruebaEnemigo and destroys itself.
 */
using UnityEngine;

public class balaBoss : MonoBehaviour
{
    [SerializeField] private float velocidad;
    [SerializeField] private float daño;

    void Update()
    {
        transform.Translate(Vector2.up * velocidad * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Boss"))
        {
            other.GetComponent<PruebaEnemigo>().TomarDaño(daño);
            Destroy(gameObject);
        }
    }
}
