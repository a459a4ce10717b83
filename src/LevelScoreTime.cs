using UnityEngine;
using UnityEngine.UI;

public class LevelScoreTime : MonoBehaviour
{
    Text _nightHourtext;

    // Start is called before the first frame update
    void Start()
    {
        _nightHourtext = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Shows two orange numbers as "hour/total", for example 3/6.
        _nightHourtext.text = "<color=orange>" + AllScore._hourLevel + "</color>" + "/" + "<color=orange>" + ZadanieEchLevelNewVar._alltimeGame + "</color>";
    }
}
