using UnityEngine;

/// <summary>
/// Spawns a prefab at random intervals while fewer than maxEnemies are alive.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject enemyPreFab;
    [SerializeField]
    private float minSpawn;
    [SerializeField]
    private float maxSpawn;
    private float timetilspawn;
    public int maxEnemies;    // Maximum number of enemies allowed in the scene
    public int currentEnemies;   // Current number of enemies in the scene
    public int previousEnemies;


    private void Awake()
    {
        SetTimeUntilSpawn();
        
    }

    // Update is called once per frame
    void Update()
    {
        timetilspawn -= Time.deltaTime;
        Spawn();
        // Recorded after Spawn so that ganar can detect the frame where the count changes.
        previousEnemies = currentEnemies;
    }

    private void SetTimeUntilSpawn()
    {
        // For floats, Random.Range includes both ends: 2 to 5 gives any delay in that interval.
        timetilspawn = Random.Range(minSpawn, maxSpawn);

    }

    public void Spawn()
    {
        // The timer keeps counting below zero while at capacity, so a spawn follows as soon as a
        // slot frees.
        if (timetilspawn <= 0 && currentEnemies < maxEnemies)
        {
            Instantiate(enemyPreFab, transform.position, Quaternion.identity);
            SetTimeUntilSpawn();
            currentEnemies++;
        }
    }     

    public void EnemyDestroyed()
    {
        // Called from each enemy's OnDestroy; the count is not floored at zero.
        currentEnemies--;
    }
}
