using UnityEngine;

/// <summary>
/// Mirrors the movement state and death flag into Animator bools every frame.
/// </summary>
public class animador : MonoBehaviour
{
    private Animator animacion;
    private const string IS_MOVING = "IsMoving";
    private const string IS_DEAD = "dead";
    [SerializeField]
    private CambiarRotacion movement;
    [SerializeField]
    private Player player;


    // Start is called before the first frame update
    void Start()
    {
        // CambiarRotacion and Player must be on this same object; Inspector values are overwritten
        // here.
        animacion = GetComponent<Animator>();
        movement = GetComponent<CambiarRotacion>();
        player = GetComponent<Player> ();
    }

    // Update is called once per frame
    void Update()
    {
        animacion.SetBool(IS_MOVING,movement.isWalking());
        animacion.SetBool (IS_DEAD,player.dead);
    }    
}
