using UnityEngine;

/// <summary>
/// Holds a PowerUp choice and a MovimientoJugador reference; the trigger does nothing.
/// </summary>
public class Buffs : MonoBehaviour
{
    public enum PowerUp
    {
        health,
        speed
    }

    public PowerUp powerups;
    private MovimientoJugador player;

    private void Awake()
    {
        // Finds the first MovimientoJugador in the scene; the result is null if there is none.
        player = FindObjectOfType<MovimientoJugador>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
    }
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
