using UnityEngine;

/// <summary>
/// Boss patrol: walks to a patrol point, waits two seconds, then goes on to the next point in the
/// array, wrapping to the first.
/// </summary>
public class MovBoss : MonoBehaviour
{
    public float speed;
    public float patrolSpeed;
    public Transform[] patrolPoints;
    private int currentPointIndex;
    private bool IsMoving;
    public GRIS enemigo;

    [SerializeField]
    private SpriteRenderer sprite;

    void Start()
    {        
        enemigo = GetComponent<GRIS>();
        currentPointIndex = 0;
    }

    void Update()
    {        
        // GRIS must be on the same object; once it reports death, patrolling stops.
        if (enemigo.Muerte() == false)
        {
        Patrol();
        }
        else
        {
            IsMoving = false;
        }
        // Faces toward the current target point; equal x keeps the current flip.
        if(transform.position.x > patrolPoints[currentPointIndex].position.x)
        {
            sprite.flipX = true ;
        }
        else if (transform.position.x < patrolPoints[currentPointIndex].position.x)
        {
            sprite.flipX = false;
        }
    }

    void Patrol()
    {
        Transform target = patrolPoints[currentPointIndex];
        // Stops within 0.1 units of the target point.
        if (Vector2.Distance(transform.position, target.position) > 0.1f)
        {
            transform.position = Vector2.MoveTowards(transform.position, target.position, patrolSpeed * Time.deltaTime);
            IsMoving = true;
        }
        else
        {
            IsMoving = false;
            // Only one MoveToNextPoint call is queued per stop.
            if (!IsInvoking("MoveToNextPoint"))
            {
                Invoke("MoveToNextPoint", 2f);
            }
        }
    }

    void MoveToNextPoint()
    {
        // Steps to the next point, wrapping: with 3 points the order runs 0, 1, 2, 0.
        currentPointIndex = (currentPointIndex + 1) % patrolPoints.Length;
        IsMoving = true;
    }
    public bool isWalking()
    {
        return IsMoving;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        foreach (Transform patrolPoint in patrolPoints)
        {
            Gizmos.DrawWireSphere(patrolPoint.position, 0.5f);
        }
    }
}
