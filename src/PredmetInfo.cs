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
    /// Text always comes from the Russian table; gr must be in 0..39.
    /// </summary>
    public void looktext(int gr)
    {
        if (text != null)
        {
            text.text = string.Empty + TextRU.RemText[gr];
        }

    }
 
}
