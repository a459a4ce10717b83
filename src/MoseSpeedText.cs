using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the mouse-slider value with one decimal, for example 0.5 or 4.0.
/// </summary>
public class MoseSpeedText : MonoBehaviour
{
    Text text;
     Slider _sl;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        _sl = GameObject.Find("SliderMouse").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        text.text = _sl.value.ToString("f1");
    }
}
