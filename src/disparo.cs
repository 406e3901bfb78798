/*
 * Spawns a bala prefab at controladorDisparo's position and rotation when Fire1 is pressed,
 * ignoring input while Pausa.isPaused is set.
 */
using UnityEngine;

public class disparo : MonoBehaviour
{
    [SerializeField]
    private Transform controladorDisparo;

    [SerializeField]
    private GameObject bala;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1") && !Pausa.isPaused)
        {
            Disparar();
        }
    }

    private void Disparar()
    {
        Instantiate(bala, controladorDisparo.position, controladorDisparo.rotation);
    }
}
