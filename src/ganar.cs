using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the win scene when the spawner's count drops to zero.
/// </summary>
public class ganar : MonoBehaviour
{
   // Start is called before the first frame update
    [SerializeField]
    private EnemySpawner cambio;
    public int escena;
    void Start()
    {
        cambio = FindObjectOfType<EnemySpawner>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // The inequality requires that the count changed in that frame, so a count that starts at
        // zero does not trigger.
        if (cambio.currentEnemies == 0 && cambio.currentEnemies != cambio.previousEnemies)

        {
            SceneManager.LoadScene(escena);
        }
    }
}
