using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as TextId but writes to a world-space TextMesh among the children.
/// </summary>
public class TextMeshId : MonoBehaviour
{
    public int texNomber;
    TextMesh _textM;
    // Start is called before the first frame update
    void Start()
    {
        _textM = GetComponentInChildren<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        _textM.text = string.Empty + Leng_select._langQestTextInfo[texNomber];
    }
}
