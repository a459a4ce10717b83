using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current health as a plain number, refreshed every frame.
/// </summary>
public class HelthText : MonoBehaviour
{
    Text _HealthText;
    // Start is called before the first frame update
    void Start()
    {
        _HealthText = GetComponent<Text>();
        ChText();
    }

    // Update is called once per frame
    void Update()
    {
        _HealthText.text = string.Empty + AllScore.CurentPlayerHelth;
    }
    public void ChText()
    {
        _HealthText.text = string.Empty + AllScore.CurentPlayerHelth;
    }
}
