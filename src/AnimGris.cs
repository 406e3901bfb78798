using UnityEngine;

/// <summary>
/// Drives the GRIS walk and death Animator bools from MovGris and GRIS.
/// </summary>
public class AnimGris : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    private MovGris movimiento;

    private GRIS enemigo;

    private const string IS_MOVING = "IsMoving";
    private const string IS_DEAD = "dead";

    void Start()
    {
        // get the animator component
        animator = GetComponent<Animator>();
        movimiento = GetComponent<MovGris>();
        enemigo = GetComponent<GRIS>();
    }

    void Update()
    {
        // update the 'IsMoving' and 'dead' parameters in the animator
        animator.SetBool(IS_MOVING, movimiento.isWalking());
        animator.SetBool(IS_DEAD, enemigo.Muerte());
    }
}
