/*
 * Same timed, capped spawner: each spawn resets a random delay in the mintSpawn to maxtSpawn range
 * and raises curEnemies, and EnemyDestroyed lowers it.
 */
using UnityEngine;

public class spawnergris : MonoBehaviour
{
    [SerializeField]
    private GameObject enePreFab;

    [SerializeField]
    private float mintSpawn;

    [SerializeField]
    private float maxtSpawn;

    private float timeuntilspawn;

    public int maxEnemies;
    public int curEnemies;

    void Start()
    {
       
    }

    void Awake()
    {

        // The first delay is set here, before any Update runs.
        SetTimeUntilSpawn();

    }

    void Update()
    {
        timeuntilspawn -= Time.deltaTime;

        Spawn();

    }

    private void SetTimeUntilSpawn()
    {

        timeuntilspawn = Random.Range(mintSpawn,maxtSpawn);
    }


    public void Spawn()
    {

        if(timeuntilspawn<=0f)
        {
            if (curEnemies < maxEnemies)
            {
                Instantiate(enePreFab, transform.position, Quaternion.identity);
                SetTimeUntilSpawn();
                // Each spawn counts toward maxEnemies. A freed slot only becomes available again
                // once EnemyDestroyed is called.
                curEnemies += 1;
            }
        }
    }

    public void EnemyDestroyed()
    {
        curEnemies--;

    }

    
}
