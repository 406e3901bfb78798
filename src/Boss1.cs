using UnityEngine;

/// <summary>
/// Empty lifecycle methods; attaching this component adds no behaviour.
/// </summary>
public class Boss1 : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
