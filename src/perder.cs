/*
 * Loads the scene index escena in any frame where objectToCheck is missing or inactive in the
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class perder : MonoBehaviour
{
    [SerializeField]
    private Player pierde;
    public int escena;

    public GameObject objectToCheck;
    void Start()
    {
        pierde = FindObjectOfType<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        // In Unity a destroyed object compares equal to null, so destroying it also triggers the
        // load.
        if (objectToCheck == null || !objectToCheck.activeInHierarchy)
        {
            Debug.Log("Object is not in the scene anymore");
            SceneManager.LoadScene(escena);

        }
    }
}
