/*
 * Fills a UI dropdown with two language names and keeps it in step with Leng_select. Start adds
 * the options and then selects the entry for the current code. DRmenuSell maps the chosen entry
 * back to a Leng_select call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DropDaunLengSell : MonoBehaviour {

    private int langsell;//выбранный язык

    public Dropdown _dropd;
    List<string> _langvich = new List<string>() { "English", "Русский" };

    // Use this for initialization
    void Start () {
        LangList();
        LangNow(Leng_select._langSelekt);
    }

    void Update() {
       
    }

    /// <summary>
    /// Code 1 selects index 1 (Русский) and code 2 selects index 0 (English); any other code leaves
    /// the dropdown where it was.
    /// </summary>
    void LangNow(int Len)
    {
        switch (Len)
        {
            case 1:
                _dropd.value = 1;
                break;
            case 2:
                _dropd.value = 0;
                break;
        }
    }


    void LangList()
    {
        _dropd.AddOptions(_langvich);
    }

    public void DRmenuSell()
    {
        switch (_dropd.value)
        {
            case 0:
                Leng_select.USLang();
                break;
            case 1:
                Leng_select.RULang();
                break;
        }
    }
}
