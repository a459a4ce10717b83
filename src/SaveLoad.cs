using UnityEngine;
using System;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps game progress, options and health in a JSON file under persistentDataPath/saves/save.sv.
/// Values move between that file and the static AllScore fields.
/// </summary>
public class SaveLoad : MonoBehaviour
{
    public GameObject _player;
    private Scene _scene;
    public int _levelIndex;

    #region //load
    PlayerDataV _Pldata;
    #endregion

    public bool saveFaleOk;//проверка нет ли файла сохранения


    // Use this for initialization
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
    }


    /// <summary>
    /// Builds a fresh snapshot on every call and overwrites the whole file, so every field is
    /// written each time.
    /// </summary>
    public void SaveParametr()
    {
        PlayerDataV _Pldata = new PlayerDataV();

        //LANG select
        _Pldata.LangSell = AllScore.LangSel;
        
        //level
        Scene scene = SceneManager.GetActiveScene();
        _levelIndex = scene.buildIndex;
        // Despite its name, s_levelName holds the scene build index.
        _Pldata.s_levelName = scene.buildIndex;//номер уровня
        _Pldata.s_hourLevel = AllScore._hourLevel;//время секундомера
        _Pldata.s_tmtLevel = AllScore._tmtLevel;//страница инструкций

        //option menu
        _Pldata.s_mouseSpeed = AllScore._moseSpeed;//скорость мыши
        _Pldata.s_mouseinvert = AllScore._moseInvers;

        //player
        _Pldata._curPlayer_hells = AllScore.CurentPlayerHelth;//жизни игрока
        
        // If _player has not been found yet (Start not run), the position fields stay 0 in the
        // file.
        if (_player!=null)
        {
            _Pldata.PlPosX = _player.transform.position.x;//позиция скин игрока
            _Pldata.PlPosY = _player.transform.position.y;
            _Pldata.PlPosZ = _player.transform.position.z;
        }




        // File.WriteAllText does not create missing folders, so the folder must exist before the
        // write.
        if (!Directory.Exists(Application.persistentDataPath + "/saves"))//отсутствует папка?
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/saves");//создать
        }

        string json = JsonUtility.ToJson(_Pldata);//упаковать данные в текст
        File.WriteAllText(Application.persistentDataPath + "/saves/save.sv", json);//записать файл

    }



    /// <summary>
    /// A missing file is not an error. The current state is written as a new save and nothing is
    /// applied to AllScore.
    /// </summary>
    public void LaodParametr()
    {

        if (File.Exists(Application.persistentDataPath + "/saves/save.sv"))//есть файл сохранения
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/saves/save.sv");

            _Pldata = JsonUtility.FromJson<PlayerDataV>(json);//распаковать в данные игры
            saveFaleOk = true;

        }
        else//нет файла
        {
            saveFaleOk = false;//флаг
            SaveParametr();
        }


        if (saveFaleOk)//что то загружено
        {

            // The saved player position is read but never applied here; only the AllScore values
            // below change.
            AllScore.LangSel = _Pldata.LangSell;

            AllScore._LevelIndex = _Pldata.s_levelName; //текущий уровень
            AllScore._hourLevel = _Pldata.s_hourLevel;//время секундомера
            AllScore._tmtLevel = _Pldata.s_tmtLevel;

            AllScore._moseSpeed = _Pldata.s_mouseSpeed;
            AllScore._moseInvers = _Pldata.s_mouseinvert;
            CameraFPS._invetmouse = AllScore._moseInvers;

            AllScore.CurentPlayerHelth = _Pldata._curPlayer_hells;
        }
    }

    /// <summary>
    /// JsonUtility needs [Serializable] and writes only public fields, so a renamed field loads as
    /// its default from older files.
    /// </summary>
    [Serializable]
    public class PlayerDataV
    {
        //Player
        public float PlPosX;
        public float PlPosY;
        public float PlPosZ;

        //lang
        public int LangSell;
        //option Mouse
        public bool mouseinvert;
        public float s_mouseSpeed;


        //value score
        public int s_levelName; 
        public int s_hourLevel;//час игры и выйгранных уровней
        public bool[] s_booltmLevel;  //какие уровни пройдены
        public int s_tmtLevel; //прочитанные уроки

        //option Mouse
        public bool s_mouseinvert;
        public int _curPlayer_hells;
    }
}
