/*
 * Handles on-screen control buttons: each public method forwards a press to the player controller
 * or drag-drop component found in Start, then swaps icons or tint to show the new state. The
 * crouch icons follow the controller's _crouchplayer flag, the light icons follow _lighteactive,
 * and the run button alternates between two translucent colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoystikMenu : MonoBehaviour {

    private FPSCharControlerPlayer _fpscahr;
    public Image _boystay;
    public Image _boycrouch;
    public Image _jumpButn;
    public Image _lightOn;
    public Image _lightOFF;
    public Image _RunButton;
    
    bool runOk;

    private Color _witeColor;
    private Color _redcolor;

    DragDropObjects _dropdaun;

    public bool _lighteactive;//фонарик включен

    // Use this for initialization
    void Start () {
        _witeColor = new Color(1.0f, 1.0f, 1.0f, .3f);
        _redcolor = new Color(1.0f, 0, 0f, .3f);
        _RunButton.color = _witeColor;
        _boycrouch.enabled = false;
        _fpscahr = FindObjectOfType<FPSCharControlerPlayer>();
        _dropdaun = FindObjectOfType<DragDropObjects>();
        _lighteactive = true;
    }

    // Update is called once per frame
    void Update () {
        
	}

    public void Sitdown()
    {
        _fpscahr.CrouchActiv();

        // Read after CrouchActiv so the icons show the state it has just set.
        if (_fpscahr._crouchplayer)
        {
            _boystay.enabled = false;
            _boycrouch.enabled = true;
        }
        else
        {
            _boystay.enabled = true;
            _boycrouch.enabled = false;
        }
    }

    public void PushButonDrop()
    {
        _dropdaun.Pushbattn();
    }

    public void PushJump()
    {
        _fpscahr.JumpActive();
    }
    public void LightOn()
    {
        // With AllScore.Fanaric at zero the toggle is skipped, _lighteactive is forced off and
        // both light icons are hidden.
        if (AllScore.Fanaric != 0)//есть фонарик
        {

            _lighteactive = !_lighteactive;
            //если активен
            if (_lighteactive)
            {
                _lightOn.enabled = true;
                _lightOFF.enabled = false;
            }
            else
            {
                _lightOFF.enabled = true;
                _lightOn.enabled = false;
            }

        }
        else//просто погасить фонарик
        {

            _lighteactive = false;
            _lightOFF.enabled = false;
            _lightOn.enabled = false;
        }


    }
    public void RunGG()
    {
        _fpscahr.RunActive();

        // The tint flips on every press by comparing against the Start colours, without reading
        // the controller's run state.
        if (_RunButton.color==_witeColor)
        {
            _RunButton.color = _redcolor;

        }
        else
        {
            _RunButton.color = _witeColor;
        }
    }
}
