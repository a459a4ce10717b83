/*
 * Passes touch controls to the player each frame. The on-screen joystick's horizontal and vertical
 * values become FPSCharControlerPlayer._runAxis, and the touch field's drag distance becomes
 * CameraFPS._lookAxis. Both player components must be on this same object. The joystick and the
 * touch field are found by their scene object names at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoystikScript : MonoBehaviour
{
    private FPSCharControlerPlayer _fpschar;
    private CameraFPS _camfps;

    public FixedJoystick _movjoyst;
    public FixedTouchField _tochfild;

    void Start()
    {
        _movjoyst = GameObject.Find("Fixed Joystick").GetComponent<FixedJoystick>();
        _tochfild = GameObject.Find("TochFild").GetComponent<FixedTouchField>();

        _camfps = GetComponent<CameraFPS>();
        _fpschar = GetComponent<FPSCharControlerPlayer>();

    }


    void Update()
    {
        _fpschar._runAxis = new Vector2(_movjoyst.Horizontal, _movjoyst.Vertical);
        _camfps._lookAxis = _tochfild.TouchDist;
    }



}
