using UnityEngine;
using UnityEngine.UI;

public class PredmetInfo : MonoBehaviour
{
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Text comes from the chosen language table; gr must be in 0..39.
    /// </summary>
    public void looktext(int gr)
    {
        if (text != null)
        {
            text.text = string.Empty + Leng_select._langQestTextInfo[gr];
        }

    }
 
}
