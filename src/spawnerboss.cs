using UnityEngine;

/// <summary>
/// Empty lifecycle methods; attaching this component adds no behaviour.
/// </summary>
public class spawnerboss : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
