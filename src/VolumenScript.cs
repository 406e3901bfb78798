using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolumenScript : MonoBehaviour
{
    public AudioMixer audioMixer; // El AudioMixer que controla el volumen
    public Slider volumeSlider; // El Slider UI para el control de volumen

    void Start()
    {
        // Obtener el valor de volumen del AudioMixer
        float currentVolume;
        audioMixer.GetFloat("MasterVolume", out currentVolume);
        // Converts decibels to a linear 0–1 value: −20 dB gives 0.1, 0 dB gives 1.
        volumeSlider.value = Mathf.Pow(10, currentVolume / 20);

        // Agregar un listener para cuando el valor del slider cambie
        volumeSlider.onValueChanged.AddListener(SetVolume);
    }

    public void SetVolume(float volume)
    {
        // Establecer el valor del volumen en el AudioMixer
        // A slider at 0 gives the mixer's floor of -80 dB rather than Log10(0), minus infinity.
        audioMixer.SetFloat("MasterVolume", Mathf.Log10(Mathf.Max(volume, 0.0001f)) * 20);
    }
}
