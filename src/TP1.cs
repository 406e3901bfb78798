using UnityEngine;

/// <summary>
/// Only exposes a destination Transform set in the Inspector; it moves nothing by itself.
/// </summary>
public class TP1 : MonoBehaviour
{
    // Serialize the destination variable so it can be assigned in the Inspector
    [SerializeField]
    private Transform destination;

    // Method to get the destination
    public Transform GetDestination()
    {
        return destination;
    }
}
