/*
 * Holds an enemy's health. When damage brings vida to zero or below, it marks the enemy dead,
 * notifies the parent Spawnerpuerta and destroys the object a second later. Destruction then
 * reports to the spawner2 found at start.
 */
using UnityEngine;

public class GRIS : MonoBehaviour
{

    [SerializeField]
    public float vida;
    public float HP_Min;
    public float HP_Max; 
    
    public bool isDead = false;
    public int dead;
    private Animator animator;
    private spawner2 spawner;
    private Spawnerpuerta spawnDoor;

    void Start()
    {
        spawner = FindObjectOfType<spawner2>();
        spawnDoor = GetComponentInParent<Spawnerpuerta>();

    }

    public void TomarDaño(float daño)
    {
        Debug.Log("TomarDaño method called!");
        vida -= daño;
        // A hit that leaves vida exactly 0 also kills. Any later hit while vida stays at or below
        // zero runs OnDeath again.
        if (vida <= 0)
        {
            isDead = true;
            Debug.Log("Enemy is dead!");
           
            // call the trigger
            OnDeath();
            Destroy(gameObject,1f);
            
        }
         
    }

    /// <summary>
    /// Runs on any destruction of this object, including when its scene unloads.
    /// </summary>
    private void OnDestroy()
{
    spawner.EnemyDestroyed();
}
     public bool Muerte()
    {
        return isDead;
    }

    public void OnDeath()
    {
        Debug.Log("OnDeath method called!");
        spawnDoor.OnEnemyDeath();
    }
}
