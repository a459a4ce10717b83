/*
 * First-person look. Each LateUpdate reads a look delta, from the mouse axes on desktop or from
 * _lookAxis (set by JoystikScript) otherwise. The delta is scaled by the sensitivity in
 * AllScore._moseSpeed; its x part yaws this object's transform and its y part pitches the camera.
 * Pitch is clamped to min..max degrees, and yaw has no limit.
 */
using UnityEngine;

public class CameraFPS : MonoBehaviour
{
    public Camera cam;
    Vector3 final;
    Vector3 _Playerfinal;
    Vector3 camFinel;
    public float speed = 10, smooth = 1.4f;
    public float min = -60, max = 75;

    public Vector2 _lookAxis;
    public bool _androidOFF;

    public static bool _invetmouse;
    Vector2 delta;

    private void Start()
    {
        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;
        cam = Camera.main;
        Camera.main.fieldOfView = 60;
    }
    private void LateUpdate()
    {
        if (_androidOFF)
        {
            delta = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }
        else
        {
            delta = new Vector2(_lookAxis.x, _lookAxis.y);
        }

        speed = AllScore._moseSpeed;
        // Mathf.Lerp clamps t to 1, so with smooth at 1.4 the value jumps straight to the target.
        // For example, y 10 with delta 0.5 and speed 4 gives 12.
        _Playerfinal.y = Mathf.Lerp(_Playerfinal.y, _Playerfinal.y + delta.x * speed, smooth);
        transform.localEulerAngles = _Playerfinal;

        // By default a positive delta.y lowers the x angle, which tilts the camera up; _invetmouse
        // reverses the direction.
        if (!_invetmouse)
        {
            camFinel.x = Mathf.Lerp(camFinel.x, camFinel.x - delta.y * speed, smooth);
        }
        else
        {
            camFinel.x = Mathf.Lerp(camFinel.x, camFinel.x + delta.y * speed, smooth);
        }


        camFinel.x = Mathf.Clamp(camFinel.x, min, max);
        cam.transform.localEulerAngles = camFinel;
    }
}
