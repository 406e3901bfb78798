/*
 * Keeps player health in two values: vida decides death, and HP_Min fills the health bar each
 * frame as a fraction of HP_Max.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    [SerializeField]
    public float vida;
    public float HP_Min;
    public float HP_Max;
    public Image barra;
    public bool dead;

    public Animator animator;

    public bool damage_;

    public int empuje;

    public void Heal(int amount)
    {
        vida = Mathf.Min(vida + amount, HP_Max);
        HP_Min = Mathf.Min(HP_Min + amount, HP_Max);

    }

    public void TomarDaño(float daño)
    {
        animator.SetTrigger("damage");
        vida -= daño;
        if (vida <= 0)
        {
            dead = true;
            // The object is removed one second after death, and dead stays true until then.
            Destroy(gameObject, 1f);
        }
    }

    public void Finish_Damage()
    {
        damage_ = false;
    }

    public void Vida()
    {
        barra.fillAmount = HP_Min / HP_Max;

    }

    void Update()
    {
        Vida();
    }


}
