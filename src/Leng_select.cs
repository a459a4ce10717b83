/*
 * Holds the active language code (1 or 2) and points _langQestTextInfo at the matching text table,
 * which the text components index every frame. Awake picks a code from the system language when
 * AllScore.LangSel is 0. Update re-reads AllScore.LangSel each frame, so a change made anywhere is
 * applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class Leng_select : MonoBehaviour
{
    public int ty;
    public static int _langSelekt;
    public static string[] _langQestTextBig ;
    public static string[] _langQestTextSmall;
    public static string[] _langQestTextInfo;

    private void Awake()
    {
        _langSelekt = AllScore.LangSel;
        if (AllScore.LangSel == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                _langSelekt = 1;
                AllScore.LangSel = 1;
            }
            else
            {
                _langSelekt = 2;
                AllScore.LangSel = 2;
            }
        }
        else
        {
            _langSelekt = AllScore.LangSel;
        }
        SelectLang();
    }

    // Update is called once per frame
    void Update()
    {
        ty = _langSelekt;
        _langSelekt = AllScore.LangSel;
        SelectLang();
      
    }


    public static void SelectLang()
    {
        // Any code other than 1 or 2 leaves the current table unchanged.
        switch (_langSelekt)
        {
            case 1:
                // Only the array reference is stored, so entries that the TextRU or TextUS Awake
                // fills in later still show up through it.
                _langQestTextInfo = TextRU.RemText;
                break;
            case 2:
                _langQestTextInfo = TextUS.RemText;
                break;
        }
    }

    public static void USLang()
    {
        _langSelekt = 2;
        AllScore.LangSel = 2;
        SelectLang();
    }
    public static void RULang()
    {
        _langSelekt = 1;
        AllScore.LangSel = 1;
        SelectLang();
    }

}
