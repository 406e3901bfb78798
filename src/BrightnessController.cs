using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds a UI slider to the material's _Brightness property.
/// </summary>
public class BrightnessController : MonoBehaviour
{
    public Slider brightnessSlider;  // reference to the UI slider component
    public Material material;  // reference to the material

    void Start()
    {
        // get the current brightness value from the shader and set the initial value of the slider
        brightnessSlider.value = material.GetFloat("_Brightness");

        // add a listener to the slider's onValueChanged event
        brightnessSlider.onValueChanged.AddListener(UpdateBrightness);
    }

    // function to update the brightness value of the material based on the slider
    void UpdateBrightness(float value)
    {
        // Changes the shared material itself, so every renderer using it is affected.
        material.SetFloat("_Brightness", value);  // update the brightness value of the material
    }
}
