using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the slider value into AllScore every frame, so sensitivity follows the slider at once.
/// </summary>
public class SlidMouse : MonoBehaviour
{
    Slider _slider;
    // Start is called before the first frame update
    void Start()
    {
        _slider = GameObject.Find("SliderMouse").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        AllScore._moseSpeed = _slider.value;
    }
}
