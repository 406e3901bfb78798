/*
 * Rotates this object about z so it points at the mouse cursor converted to world space.
 */
using UnityEngine;

public class armarotacion : MonoBehaviour
{
    [Header("MovimientoCamara")]

    private Vector3 objetivo;
    [SerializeField]
    private Camera camara;
    [SerializeField]
    private float anguloInicial;
   

    // Update is called once per frame
    void Update()
    {
        objetivo = camara.ScreenToWorldPoint(Input.mousePosition);
        float anguloRadianes = Mathf.Atan2(objetivo.y - transform.position.y,
        objetivo.x - transform.position.x);

        // Converts radians to degrees and subtracts the anguloInicial offset. A cursor straight
        // above gives 90, and with anguloInicial 90 the rotation is 0.
        float anguloGrados = (180 / Mathf.PI) * anguloRadianes - anguloInicial;

        transform.rotation = Quaternion.Euler(0, 0, anguloGrados);

    }
}
