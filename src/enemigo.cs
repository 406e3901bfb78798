/*
 * Tracks an enemy's vida. Damage that brings it to zero or below sets isDead, which Muerte
 * reports, and destroys the object after one second, when OnDestroy decrements the EnemySpawner's
 * count.
 */
using UnityEngine;

public class enemigo : MonoBehaviour
{

    [SerializeField]
    public float vida; 
    public float HP_Min;
    public float HP_Max; 
    public bool isDead = false;
    public int dead;
    private Animator animator;
    private EnemySpawner spawner;

    void Start()
    {
        spawner = FindObjectOfType<EnemySpawner>();

    }    

    public void TomarDaño(float daño)
    {
         vida -= daño;
        if (vida <= 0)
        {
            isDead = true;
            //Destroy enemy after 1 second
            Destroy(gameObject, 1f);
        }
         
    }

    /// <summary>
    /// Runs on any destruction, including scene unload.
    /// </summary>
    private void OnDestroy()
{
    spawner.EnemyDestroyed();
}
     public bool Muerte()
    {
        return isDead;
    }
}
