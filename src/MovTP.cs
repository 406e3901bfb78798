using UnityEngine;
/// <summary>
/// Moves by raw axis input per frame; VelCaminar is not scaled by Time.deltaTime, so speed depends
/// on frame rate.
/// </summary>
public class MovTP : MonoBehaviour
{
    public float VelCaminar;

    // Update is called once per frame
    void Update()
    {
        float translationX = Input.GetAxis("Horizontal") * VelCaminar;
        float translationY = Input.GetAxis("Vertical") * VelCaminar;

        transform.Translate(translationX, translationY, 0); //Translate: nos ayuda en que el objeto pueda moverse de un lugar a otro en x, y, z.
    }
}
