using UnityEngine;

/// <summary>
/// Spawns a single copy of dropObject at the chest dropDelay seconds after the chest starts.
/// </summary>
public class chest : MonoBehaviour
{
    public GameObject dropObject; // The object to drop
    public float dropDelay = 3f; // The delay before dropping the object

    private void Start()
    {
        // Invoke the method to drop the object after the delay
        Debug.Log("ChestSpawner: Start() called");
        // Invoke looks the method up by its name string, so renaming DropObject silently stops the
        // drop.
        Invoke("DropObject", dropDelay);
    }

    private void DropObject()
    {
        // Instantiate the object at the chest's position
        Debug.Log("ChestSpawner: Dropping object...");
        Instantiate(dropObject, transform.position, Quaternion.identity);
    }
}
