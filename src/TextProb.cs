using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows "score" followed by a count; nothing here changes the count from 0.
/// </summary>
public class TextProb : MonoBehaviour
{
    public Text text;
    private int score;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "score" + score;
    }
}
