/*
 * On collision, damages the Player by lowering both HP_Min and vida by damageAmount. A collision
 * with anything else clears damage_ on the Player found at Start.
 */
using UnityEngine;

public class spikes : MonoBehaviour
{
    [SerializeField]
    private Player player;

    public int damageAmount = 10;

    private void Start()
    {
        // Takes the first Player in the scene. It is used only in the branch for collisions with
        // objects that are not the player.
        player = FindAnyObjectByType<Player>();

    }
    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.CompareTag("Player"))
        {
          

                    Player targetObject = collision.gameObject.GetComponent<Player>();
                    

                    targetObject.damage_ = true;

                    targetObject.HP_Min -= damageAmount;
                    if (targetObject != null)
                    {
                        targetObject.TomarDaño(damageAmount);
                    }
                   
            }
        else
        {
            player.damage_ = false;
        }
    }



}
