/*
 * Keeps a coin total and shows it as "x N" in a TMP text. Awake stores the latest instance in the
 * static field.
 */
using TMPro;
using UnityEngine;

public class esmerladaCounter : MonoBehaviour
{
    public static esmerladaCounter instance;
    public TMP_Text coinText;
    public int currentCoins;

    private void Awake()
{
    instance = this;
}

private void Start()
{
    coinText.text = "x " + currentCoins.ToString();
}


    public void IncreaseCoins(int v)
    {
        // Example: 3 coins plus a value of 5 shows x 8.
        currentCoins += v;
        coinText.text = "x " + currentCoins.ToString(); // Update the text
    }

}
