using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one level as a game-clock hour. The level advances when all details are collected and
/// restarts when the hour runs out.
/// </summary>
public class ZadanieEchLevelNewVar : MonoBehaviour
{
    public bool _saveOnZone;//сохраняет попадая в область
    public bool _onlyRun;//только бег без завершения
    [Tooltip("за сколько минут пройдет реальный час")]
    public int _timeSpeed;//скорость времен (сколько рельных минут идет час игровой)
    private float _startTime;//время уровня

    [Space(20)]
    private Transform _player;//игрок
    private GameObject _spaunPlayerPoint;

    private MenuGlav _menu;//главное меню
   
    [Tooltip("сколько Деталей на уровне")]
    public int _DetalOnLevel;
    /// <summary>
    /// Static, so the count is shared by every instance and outlives scene loads until Secundum
    /// refreshes it from AllScore.
    /// </summary>
    public static int _getDetal;//сколько игрок получил Деталей
    [Tooltip("префаб Деталей")]
    private int keyRecd;
    private ALLAudio _alladio;

    #region//UI
    [Space(20)]
    private Text _textTime;
    private Text _colKey;
    private Text _textInfo;

    private bool[] _sppointacup;//точка спауна была активны?

    #endregion 

    [Space(20)]
    private bool _startCecundum;

    private Scene _scene;
    private SaveLoad _saveLoad;

    private bool _levelPlus;//засчитан переход уровня

    public static int _alltimeGame;//все время игры

    private FPSCharControlerPlayer _fpdchr;

    private bool _nextLevOk;
    //----------------------------------------------spaun scrips

    [SerializeField]
    EnemySpoun[] _enemSp;
    [SerializeField]
    DetalSpoun[] _detalSp;
    [SerializeField]
    LocalSpaunKeySerch[] _keySp;
    [SerializeField]
    ScrimerSpoun[] _scrimSp;
    //----------------------------------------------

    // Use this for initialization
    void Start()
    {
        // Runs first so the spawner arrays are filled before anything respawns.
        GetObj();//получить список точек спауна всег оСЦЕНЕ

        _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>();
        _menu = GameObject.Find("All MENU").GetComponent<MenuGlav>();
        _saveLoad = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        _player = GameObject.FindGameObjectWithTag("Player").transform;//игрок
        _fpdchr = _player.GetComponent<FPSCharControlerPlayer>();
        _spaunPlayerPoint = GameObject.Find("SpaunPlayerPoint");//точка спауна игрока
        _textTime = GameObject.Find("Timer_Text").GetComponent<Text>();
        _colKey = GameObject.Find("KeyRecd_Text").GetComponent<Text>();
        _textInfo = GameObject.Find("QText").GetComponent<Text>();
        _textInfo.enabled = false;
        //
        _scene = SceneManager.GetActiveScene();
        // The saved hour is set to the scene build index and written to the file at once.
        AllScore._hourLevel = _scene.buildIndex;//записть индекс уровня
        _alltimeGame = SceneManager.sceneCountInBuildSettings - 1;//уровни без сцены меню
        _saveLoad.SaveParametr();
        _startTime = 0;

        // Secundum runs before Zaderj so the timer and detail texts are filled on the first frame.
        Secundum();
        Zaderj();

    }

    // Update is called once per frame
    void Update()
    {

        if (_onlyRun)//если только бег
        {
            // 3599 is the last second of the 3600-second hour.
            if (_startTime >= 3599)//если время закончено только
            {
                RestsrtHoure();
            }
        }
        else
        {
            if (_startTime <= 3599 && _DetalOnLevel == _getDetal)//если собраны все Деталы
            {
                // This fires every frame while the condition holds. The _nextLevOk guard in
                // NextLevel keeps it to one fade and one scene change.
                NextLevel();
            }
            else
            {
                if (_startTime >= 3599 && _DetalOnLevel != _getDetal && _startCecundum)//если время закончено и не собраны все КИ
                {
                    RestsrtHoure();
                }
            }
        }
        //если прошлемного времени
        if (_startCecundum)
        {
            Secundum();
        }
    }
    /// <summary>
    /// задержка
    /// </summary>
    void Zaderj()
    {
        AllScore.LevelResset();
        // timeScale is set to 1 for the reset and spawn steps, then dropped to 0 at the end.
        Time.timeScale = 1;
        _menu.FadeDarkOff();
        if (_spaunPlayerPoint != null)
        {
            //переместить игрока
            _player.position = _spaunPlayerPoint.transform.position;
            _player.rotation = _spaunPlayerPoint.transform.rotation;

            // Both Y markers are set to the spawn height so the teleport is not read as a fall.
            _fpdchr.StartYPos = _player.position.y;
            _fpdchr.EndYPos = _player.position.y;
        }
        //
        //сохранит позиции сохранения
        AllScore._playerSavesPosition = _player.position;
        AllScore._detalSave = AllScore._leveldetaleGet;
        AllScore.KeySave = InventDoorKeys.keys;

        _startCecundum = true;

        _scene = SceneManager.GetActiveScene();
        if (_alladio != null)
        {
            _alladio.ClockChime(_scene.buildIndex);
        }
        //новое века
        _nextLevOk = false;

        // With timeScale 0, Time.deltaTime is 0, so the clock in Secundum stays put until
        // timeScale is raised again.
        Time.timeScale = 0;
    }
    /// <summary>
    /// перезапуск уровня
    /// </summary>
    void RestsrtHoure()
    {
        _menu.MRestartLevel();//сбросить уровень
    }

    void Secundum()
    {
        //время  
        _startTime += Time.deltaTime * (3600f / (_timeSpeed * 60));
        int seconds = (int)_startTime;
        // This shows a countdown. With _startTime 125: 59 - 2 = 57 and 59 - 5 = 54, giving
        // "57:54".
        string iminutes = (59 - seconds / 60).ToString("D2"); //min
        string iseconds = (59 - seconds % 60).ToString("D2"); //sec 
        _textTime.text = "" + iminutes + ":" + iseconds;

        //ключи
        _getDetal = AllScore._leveldetaleGet;
        _colKey.text = "" + _getDetal + "/" + _DetalOnLevel;

    }



    /// <summary>
    /// переход на другой уровень
    /// </summary>
    void NextLevel()
    {
        // The flag is cleared in Zaderj, so only one transition is queued per level start.
        if (!_nextLevOk)
        {
            _menu.FadeDarkOn();
            _menu.Invoke("NextLevel", 2f);

            _nextLevOk = true;
        }
    }
    /// <summary>
    /// переход на финальную сцену победы
    /// </summary>
    void GameAllEnd()
    {
        _menu.GameEnd();
    }

    /// <summary>
    /// Called after the player is hit. Enemies are removed at 1.5 s, before the respawn at 2 s, so
    /// new enemies are not destroyed with the old ones.
    /// </summary>
    public void UPPlaer()
    {
        Invoke("DestrEnem", 1.5f);
        if (AllScore.CurentPlayerHelth <= 0)
        {
            _menu.FadeDarkOn();
            Invoke("GameOV", 3);
        }
        else
        {
            // The spawner lists are refreshed before respawning, because FindObjectsOfType returns
            // only active objects.
            GetObj();
            _fpdchr.Invoke("UpPlayer", 2f);
            Invoke("SPounEnemy", 2);
        }



    }

    void GameOV()
    {
        _menu.MGameOver();
    }

    /// <summary>
    /// Shows the line idtext from Leng_select._langQestTextInfo 2 s after the start, for 4 s.
    /// </summary>
    IEnumerator TextInfo(int idtext)
    {
        yield return new WaitForSeconds(2f);
        _textInfo.enabled = true;
        _textInfo.text = "" + Leng_select._langQestTextInfo[idtext];

        yield return new WaitForSeconds(4f);
        _textInfo.enabled = false;
    }

    #region upday objects
    /// <summary>
    /// удаление врагов
    /// </summary>
    void DestrEnem()
    {
        GameObject[] enemUnit = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemUnit.Length; i++)
        {
            Destroy(enemUnit[i]);
        }
    }
    /// <summary>
    /// спаун врагов
    /// </summary>
    void SPounEnemy()
    {
        for (int i = 0; i < _enemSp.Length; i++)
        {
            // The flag is reset before each SpounEnemy call, so every point spawns again.
            _enemSp[i]._HendPoint = false;//сброс всех точек спауна врагов
            _enemSp[i].SpounEnemy();
        }

    }


    //------------------------------------------
    /// <summary>
    /// удаление деталей
    /// </summary>
    void DestrDetale()
    {
        GameObject[] enemUnit = GameObject.FindGameObjectsWithTag("KeyNight");
        for (int i = 0; i < enemUnit.Length; i++)
        {
            Destroy(enemUnit[i]);
        }
    }
    /// <summary>
    /// спаун деталей
    /// </summary>
    void SPounDetale()
    {
        for (int i = 0; i < _detalSp.Length; i++)
        {
            _detalSp[i].SpreadDetale();// спаун деталей
        }
    }
    //-------------------------------------------
    /// <summary>
    /// удаление ключей
    /// </summary>
    void DestrKey()
    {
        GameObject[] enemUnit = GameObject.FindGameObjectsWithTag("Key Room");
        for (int i = 0; i < enemUnit.Length; i++)
        {
            Destroy(enemUnit[i]);
        }
    }
    /// <summary>
    /// спаун ключей
    /// </summary>
    void SPounKey()
    {

        for (int i = 0; i < _keySp.Length; i++)
        {
            _keySp[i].SpounLocal();//спаун ключей
        }
    }
    //-------------------------------------
    /// <summary>
    /// удалить скример
    /// </summary>
    void DestrScrim()
    {
        GameObject[] enemUnit = GameObject.FindGameObjectsWithTag("ScrimerO");
        for (int i = 0; i < enemUnit.Length; i++)
        {
            Destroy(enemUnit[i]);
        }
    }
    /// <summary>
    /// спаун скримера
    /// </summary>
    void SpounScrim()
    {
        for (int i = 0; i < _scrimSp.Length; i++)
        {
            _scrimSp[i].SpreadScrimer();
        }
    }
    //-----------------------------------------------
    /// <summary>
    /// удалить криситал здорови
    /// </summary>
    void DestrKrisyal()
    {
        GameObject[] enemUnit = GameObject.FindGameObjectsWithTag("KristalHelthSM");
        for (int i = 0; i < enemUnit.Length; i++)
        {
            Destroy(enemUnit[i]);
        }
    }
    #endregion
    void GetObj()
    {
        _enemSp = FindObjectsOfType<EnemySpoun>();
        _detalSp = FindObjectsOfType<DetalSpoun>();
        _keySp = FindObjectsOfType<LocalSpaunKeySerch>();
        _scrimSp = FindObjectsOfType<ScrimerSpoun>();
    }
}
