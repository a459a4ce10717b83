/*
 * Shows entry texNomber of the active language table on a Text here or on a child, rewritten every
 * frame so a language switch appears at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextId : MonoBehaviour
{
    public int texNomber;
    Text _textM;
    void Start()
    {
        _textM = GetComponent<Text>();
        if (_textM == null) { _textM = GetComponentInChildren<Text>(); }
    }
    void Update()
    {
        _textM.text = string.Empty + Leng_select._langQestTextInfo[texNomber];
    }
}
