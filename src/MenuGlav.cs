/*
 * Runs menus, pause, game over, level changes and mixer volumes. Start finds the player, canvases,
 * audio, save and fade objects by name, then sets up either the start menu or the in-game HUD.
 * Time flows only through _timing, which Update copies into Time.timeScale every frame. Scene
 * changes follow one pattern: fade to dark, hide the canvases after one second, then after two
 * seconds load the scene and restore the HUD, cursor and player control. _androiOff chooses the
 * slider range, whether the cursor hides and whether the joystick canvas shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class MenuGlav : MonoBehaviour
{
    /// <summary>
    /// Source of game speed: 0 freezes, 1 is normal. Set this rather than Time.timeScale, which
    /// Update overwrites.
    /// </summary>
    public float _timing;
    public bool m_isPause;
    GameObject _player;
    FPSCharControlerPlayer _fpschar;
    CameraFPS _camfps;
    CharacterController _plCharConntrl;
    public Canvas _qTextConvas;
    Canvas _pauseCanvas;
    Canvas _helpconvas;
    Canvas _startMenuConvas;
    public Canvas _fadeConvas;
    public Canvas _gameOverConvas;
    public Canvas _gameEndConvas;
    Canvas _zadanieCanvas;
    Canvas _helthConvas;
    Canvas _JoystConvas;
    Canvas _infoCanvas;

    private SaveLoad _saveLo;
    private Toggle _mouseinvertToggle;
    private Toggle _croC;
    private Leng_select _langsel;
    private Fading _faiding;
    private Scene _scene;
    public int scenNamber;
    private ALLAudio _alladio;
    public AudioMixer _mastmixer;
    private MenuGlav _mGlav;
    public bool _androiOff;
    public bool _cursorOff;
    private JoystikMenu _joymenu;

    // Start is called before the first frame update
    void Start()
    {
        _joymenu = GetComponent<JoystikMenu>();
        _mGlav = GetComponent<MenuGlav>();

        _player = GameObject.FindGameObjectWithTag("Player");
        if (_player != null)
        {
            _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
            _camfps = _player.GetComponent<CameraFPS>();
            _plCharConntrl = _player.GetComponent<CharacterController>();
        }

        _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>();
        _qTextConvas = GameObject.Find("All MENU/QEST_TEXT").GetComponent<Canvas>();
               _gameOverConvas = GameObject.Find("All MENU/GAME_OVER").GetComponent<Canvas>();
        _gameEndConvas = GameObject.Find("All MENU/GAME_END").GetComponent<Canvas>();
        _pauseCanvas = GameObject.Find("All MENU/PAUSE_Convas").GetComponent<Canvas>();
        _helpconvas = GameObject.Find("All MENU/HELPconvas").GetComponent<Canvas>();
        _fadeConvas = GameObject.Find("All MENU/FADE_CONVAS").GetComponent<Canvas>();
        _zadanieCanvas = GameObject.Find("All MENU/ZADANIE_Canvas").GetComponent<Canvas>();
        _helthConvas = GameObject.Find("All MENU/Helth").GetComponent<Canvas>();
        _infoCanvas = GameObject.Find("All MENU/INFoCanvas").GetComponent<Canvas>();
        _JoystConvas = GameObject.Find("All MENU/JOYSTICK_can").GetComponent<Canvas>();
        _saveLo = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        _faiding = GameObject.Find("FadeImag").GetComponent<Fading>();
        _startMenuConvas = GameObject.Find("All MENU/START_MENU").GetComponent<Canvas>();
        _mouseinvertToggle = GameObject.Find("ToggleMouseInvert").GetComponent<Toggle>();
        _croC = GameObject.Find("ToggleCrouch").GetComponent<Toggle>();

        // The sensitivity slider gets the range 0..4 starting at 4 when _androiOff is set,
        // otherwise 0..1 starting at 0.5; MPouse puts it back to 4 on pause in the first case.
        if (_androiOff)
        {
            CursorOff();
            GameObject.Find("SliderMouse").GetComponent<Slider>().maxValue = 4;
            GameObject.Find("SliderMouse").GetComponent<Slider>().value = 4;
        }
        else
        {
            GameObject.Find("SliderMouse").GetComponent<Slider>().maxValue = 1;
            GameObject.Find("SliderMouse").GetComponent<Slider>().value = 0.5f;
        }

        AllConvasFalse();
        _saveLo.LaodParametr();
        _timing = 1;

        _scene = SceneManager.GetActiveScene();
        // The start menu scene disables player control, so a Player-tagged object with the
        // components fetched above must exist there as well.
        if (_scene.name == "Start_Menu_level")
        {
            AllConvasFalse();
            _startMenuConvas.enabled = true;
            Cursor.visible = true;
            PLkmContrOFF();
            _fpschar.enabled = false;
        }
        else
        {
            _helthConvas.enabled = true;
            _qTextConvas.enabled = true;
            CursorOff();
        }
        if (!_androiOff)
        {
            _JoystConvas.enabled = true;
        }
        _fadeConvas.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        _scene = SceneManager.GetActiveScene();
        scenNamber = _scene.buildIndex;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            m_isPause = !m_isPause;
            MPouse();
        }

        // Written every frame, so a direct timeScale change made elsewhere lasts at most one
        // frame.
        Time.timeScale = _timing;

        // Mixer volumes are in decibels and -80 is the floor, used here as mute; effects stay
        // silent whenever time is stopped.
        if (_timing == 0) { SFXMix(-80); }
        else SFXMix(0);

        // A hidden cursor is also locked to the window centre; showing it releases the lock.
        if (Cursor.visible == false) { Cursor.lockState = CursorLockMode.Locked; }
        else Cursor.lockState = CursorLockMode.None;

    }
    //-------------------PAUSE-----------------------------------------------
    public void PauseoOnOff()
    {
        m_isPause = !m_isPause;
        MPouse();
    }
    //-------------------Pause Menu-----------------------------------------------
    public void MPouse()
    {
        // Pausing stops time and mutes both groups; resuming sets both volumes back to 0 dB, not
        // to any earlier level.
        if (m_isPause)
        {
            if (_androiOff)
            {
                GameObject.Find("SliderMouse").GetComponent<Slider>().value = 4;
            }
            PLkmContrOFF();
            MusicMix(-80);
            SFXMix(-80);
            _pauseCanvas.enabled = true;
            Cursor.visible = true;
            PLkmContrOFF();
            _timing = 0;
        }
        else
        {
            MusicMix(0);
            _timing = 1;
            SFXMix(0);
            _pauseCanvas.enabled = false;
            CursorOff();
            PLkmContrOn();
        }
    }
    //-------------------GameOver-----------------
    public void MGameOver()
    {
        SFXMix(-80);
        AllConvasFalse();
        PLkmContrOFF();
        _gameOverConvas.enabled = true;
        Cursor.visible = true;
        _alladio.audioDangeros = false;
        _alladio.DengClip();
        // Time stops here, so any follow-up that uses Invoke must first set _timing back to 1.
        _timing = 0;
    }

    //--------------------------Rest Game--------------------
    public void MRestGame()
    {
        // Invoke runs on scaled time and would never fire while _timing is still 0 after game
        // over.
        _timing = 1;
        FadeDarkOn();
        Invoke("MRestartLevel", 2f);
        Invoke("AllConvasFalse", 1f);
    }
    //--------------------------Rest Level--------------------
    public void MRestartLevel()
    {
        // LoadScene finishes on the next frame, so the lines below act on this scene's objects
        // first. _scene was stored by Update, so the current level is reloaded.
        SceneManager.LoadScene(_scene.buildIndex);
        AllScore.AllResset();
        _joymenu.LightOn();
        SFXMix(0);
        JoyConvas();
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        _helthConvas.enabled = true;
        CursorOff();
        PLkmContrOn();
        _fpschar.UpPlayer();
    }

    //--------------------Back_Main_Menu-------------------
    public void BackMainMenu()
    {
        _timing = 1;
        AllConvasFalse();
        PLkmContrOFF();
        SFXMix(-80);
        _alladio.audioDangeros = false;
        _alladio.DengClip();
        // Scene 0 is loaded as the main menu, with the start canvas and the cursor shown.
        SceneManager.LoadScene(0);
        _startMenuConvas.enabled = true;
        Cursor.visible = true;
        FadeDarkOff();
    }

    //----------NEW_GAME------------------
    public void StartNEWGame()
    {
        m_isPause = false;
        FadeDarkOn();
        AllScore.AllResset();
        // NewGameStartSc only lifts the fade and shows the task canvas; loading scene 1 is left to
        // ContinNewGame.
        Invoke("NewGameStartSc", 2f);
    }
    public void NewGameStartSc()
    {
        FadeDarkOff();
        _zadanieCanvas.enabled = true;
    }
    public void ContinNewGame()
    {
        FadeDarkOn();
        Invoke("ContGm", 2f);
        Invoke("AllConvasFalse", 1f);


    }
    public void ContGm()
    {
        SceneManager.LoadScene(1);
        _joymenu.LightOn();
        SFXMix(0);
        _timing = 1;
        JoyConvas();
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        _helthConvas.enabled = true;
        CursorOff();
        // Progress is reset again after scene 1 has been requested.
        AllScore.AllResset();
        PLkmContrOn();
        _fpschar.UpPlayer();
    }


    //---------LODED_GAME------------------
    public void LoadGame()
    {
        // A saved index of 0 leaves this call with no effect.
        if (AllScore._LevelIndex != 0)
        {
            SFXMix(0);
            FadeDarkOn();
            Invoke("LoadGemeScen", 2f);
            Invoke("AllConvasFalse", 1f);
        }
    }
    public void LoadGemeScen()
    {
        _timing = 1;
        SceneManager.LoadScene(AllScore._LevelIndex);
        _joymenu.LightOn();
        SFXMix(0);
        JoyConvas();
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        _helthConvas.enabled = true;
        CursorOff();
        PLkmContrOn();
        _fpschar.UpPlayer();
    }
    public void HelpMenus()
    {
        _helpconvas.enabled = true;
    }

    public void Backmenu()
    {
        _pauseCanvas.enabled = false;
        _helpconvas.enabled = false;
    }
    private void AllConvasFalse()
    {
        _pauseCanvas.enabled = false;
        _helpconvas.enabled = false;
        _qTextConvas.enabled = false;
        _helthConvas.enabled = false;
        _infoCanvas.enabled = false;
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _JoystConvas.enabled = false;
        _gameEndConvas.enabled = false;
        _gameOverConvas.enabled = false;
        // Clearing the pause flag means the next Escape or PauseoOnOff pauses rather than resumes.
        m_isPause = false;
    }
    public void MouseInvert()
    {
        if (_mouseinvertToggle.isOn)
        {
            AllScore._moseInvers = true;
            CameraFPS._invetmouse = true;
        }
        else
        {

            AllScore._moseInvers = false;
            CameraFPS._invetmouse = false;
        }
    }
    public void CrouchCH()
    {
        if (_croC.isOn)
        {
            AllScore._сrouCtr = true;
        }
        else
        {
            AllScore._сrouCtr = false;
        }
    }
    public void RuSel()
    {
        Leng_select.RULang();
    }
    public void USSel()
    {
        Leng_select.USLang();
    }

    public void NextLevel()
    {
        _scene = SceneManager.GetActiveScene();
        // Example: with four scenes in build settings, index 2 loads scene 3; from index 3, i is
        // 4, which fails the check, and the end screen shows instead.
        int i = _scene.buildIndex + 1;
        if (i < SceneManager.sceneCountInBuildSettings)
        {
            _fpschar._flip = true;
            SceneManager.LoadScene(i);
            AllScore.LevelResset();
            _saveLo.SaveParametr();

        }
        else
        {
            GameEnd();
        }
    }

    void FindPlayer()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        if (_player != null)
        {
            _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        }
    }

    public void GameEnd()
    {
        // Goes through MPouse so the ending screen also stops time, mutes audio and frees the
        // cursor; the pause canvas that MPouse shows is hidden again.
        m_isPause = true;
        MPouse();
        _pauseCanvas.enabled = false;
        FadeDarkOff();
        _gameEndConvas.enabled = true;
    }
    //--------QUIT_GAME-------------------------
    public void ExitGame()
    {
        // Saving is skipped on scene 0; _scene is the scene Update last read.
        if (_scene.buildIndex != 0)
        {
            _saveLo.SaveParametr();
        }

        Application.Quit();

    }
    public void CloseHelpMenu()
    {
        _helpconvas.enabled = false;
    }
    public void MusicMix(float MuVol)
    {
        // Sets the exposed mixer parameter in decibels: 0 leaves the level as mixed and -80
        // silences it.
        _mastmixer.SetFloat("MusikVol", MuVol);
    }
    public void SFXMix(float sfxVol)
    {
        _mastmixer.SetFloat("SoundEffectVoll", sfxVol);
    }
    public void FadeDarkOn()
    {
        // Does nothing when no Fading component was found, so transitions still go ahead without
        // the fade.
        if (_faiding != null)
        {
            _faiding.FOn();
        }
    }
    public void FadeDarkOff()
    {
        if (_faiding != null)
        {
            _faiding.Foff();
        }
    }

    public void PLkmContrOFF()
    {
        // Turns off camera look, movement and the character controller together; PLkmContrOn turns
        // all three back on.
        _camfps.enabled = false;
        _plCharConntrl.enabled = false;
        _fpschar.enabled = false;
    }
    public void PLkmContrOn()
    {
        _camfps.enabled = true;
        _fpschar.enabled = true;
        _plCharConntrl.enabled = true;
    }
    void CursorOff()
    {
        // Hides the cursor only when both flags are set; otherwise visibility is left as it was,
        // and Update sets the lock state from it.
        if (_cursorOff && _androiOff)
        {
            Cursor.visible = false;
        }
    }
    void JoyConvas()
    {
        // The joystick canvas is shown exactly when _androiOff is false.
        if (_androiOff)
        {
            _JoystConvas.enabled = false;
        }
        else
        {
            _JoystConvas.enabled = true;
        }
    }
}
