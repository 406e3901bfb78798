/*
 * Spawns a door prefab and a second prefab at two points on the first call to OnEnemyDeath. After
 * that, hasSpawned makes every later call do nothing.
 */
using UnityEngine;

public class Spawnerpuerta : MonoBehaviour
{
    public GameObject doorPrefab;
    public GameObject Prefab;
    public Transform spawnPoint;
    public Transform spawnPoint2;

    private bool hasSpawned = false;


    public void OnEnemyDeath()
    {
        if (!hasSpawned)
        {
            hasSpawned = true;
            Instantiate(doorPrefab, spawnPoint.position, spawnPoint.rotation);
            Instantiate(Prefab, spawnPoint2.position, spawnPoint2.rotation);
        }
    }
}
