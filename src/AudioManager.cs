using UnityEngine;

/// <summary>
/// Plays one clip as background music once the scene starts; both musicSource and musica must be
/// assigned in the Inspector.
/// </summary>
public class AudioManager : MonoBehaviour
{
    [SerializeField] private AudioSource musicSource;
    public AudioClip musica;
    
    private void Start()
    {
        musicSource.clip = musica; //musica = a la musica
        musicSource.Play();  //musica de fondo de juego se reproduzca
    }
}
