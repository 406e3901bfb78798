/*
 * Copies the isWalking state of the movEnemeigos on the same object into the Animator's IsMoving
 * bool every frame, so the walk animation follows the movement script.
 */
using UnityEngine;

public class animarenemigo : MonoBehaviour
{
    private Animator animator;

    [SerializeField]
    private movEnemeigos movimiento;

    private const string IS_MOVING = "IsMoving";
    private const string IS_DEAD = "dead";

    void Start()
    {
        animator = GetComponent<Animator>();
        movimiento = GetComponent<movEnemeigos>();
    }

    void Update()
    {
        // update the 'IsMoving' parameter in the animator
        animator.SetBool(IS_MOVING, movimiento.isWalking());
    }
}
