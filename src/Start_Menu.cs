/*
 * Start-menu buttons: a new game resets progress and loads scene 1, a load opens the saved level,
 * and two buttons switch the language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Start_Menu : MonoBehaviour
{
    Leng_select _langsel;
    private SaveLoad _saveLo;


    // Start is called before the first frame update
    void Start()
    {
        _saveLo = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
    }

    // Update is called once per frame
    void Update()
    {
    }



    public void StartNEWGame()
    {
        AllScore.AllResset();
        SceneManager.LoadScene(1);
        Cursor.visible = false;
    }



    public void LoadGame()
    {
        // _LevelIndex is read after LaodParametr runs; there is no check here, so an index of 0
        // loads scene 0 again.
        _saveLo.LaodParametr();
        SceneManager.LoadScene(AllScore._LevelIndex);
    }
    public void RuSel()
    {
        Leng_select.RULang();
    }
    public void USSel()
    {
        Leng_select.USLang();
    }
}
