using UnityEngine;

/// <summary>
/// Player bullet: flies along its local up axis and damages objects tagged enemigo.
/// </summary>
public class bala : MonoBehaviour
{
    // es una variable create para implantar el daño que el objeto va hacer
    [SerializeField]
    private float velocidad;
    [SerializeField]
    private float daño;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.up * velocidad * Time.deltaTime);
        // transform : nos da la ubicacion del objeto
        // Translate : es una funcion que nos ayuda a implementarle velocidad al intento de movimiento.
    }

    private void OnTriggerEnter2D(Collider2D other) //OnTriggerEnter2D nos ayuda a identificar la colision del objeto con respecto a otro objeto.
                                              // signalice que ha colisionado con otro
    {
        if (other.CompareTag("enemigo"))  // Nos ayuda a identificar a que objeto estamos colisionando.
             // signalice a que objeto ha colisionado
        {
            // An object tagged enemigo must carry the enemigo component, otherwise this throws.
            other.GetComponent<enemigo>().TomarDaño(daño);
            Destroy(gameObject); // lo destruye cuando es necesario
        }
    }   // Nos ayuda a identificar a que objeto estamos colisionando
}
