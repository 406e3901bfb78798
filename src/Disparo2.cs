using UnityEngine;

/// <summary>
/// Empty lifecycle methods; attaching this component adds no behaviour.
/// </summary>
public class Disparo2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
