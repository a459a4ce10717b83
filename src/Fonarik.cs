/*
 * Flashlight that damages enemies it points at. It works only while AllScore.Fanaric equals 1. On
 * desktop the right mouse button toggles it. On touch it follows JoystikMenu's _lighteactive flag
 * every frame and swaps that menu's on and off icons. While lit, a ray of length lineR from the
 * main camera calls TakeDamage on the first collider hit, if that collider is tagged Enemy or
 * EnemLocal and has an enemHealth.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fonarik : MonoBehaviour
{
    public bool _fonarik_light;
    public GameObject _fonarik;
    RaycastHit shootHit;
    public float lineR = 15, rKrug = 3;
    private enemHealth _enemhealth;
    public bool enemfonarReact;
    public LayerMask _lyerMask;
    private MenuGlav _menuglav;

    public JoystikMenu _jmenu;

    private void Start()
    {
        _menuglav = FindObjectOfType<MenuGlav>();
        _fonarik_light = false;

        _jmenu = FindObjectOfType<JoystikMenu>();

        _fonarik.SetActive(false);
    }
    void Update()
    {
        if (AllScore.Fanaric == 1)
        {
            if (_menuglav._androiOff)
            {
                // Each click flips _fonarik_light, and OnOff applies the new state to the light
                // object.
                if (Input.GetKeyDown(KeyCode.Mouse1))
                {
                    if (_fonarik_light == true)
                    {
                        _fonarik_light = false;
                        OnOff();
                    }
                    else
                    {
                        _fonarik_light = true;
                        OnOff();
                    }
                }
            }
            else
            {
                // The menu flag is read every frame, so on touch the menu, not this script,
                // decides whether the light is on.
                if (_jmenu._lighteactive)
                {
                    _fonarik_light = true;
                    _jmenu._lightOn.enabled = true;
                    _jmenu._lightOFF.enabled = false;
                    OnOff();
                }
                else
                {
                    _fonarik_light = false;
                    _jmenu._lightOn.enabled = false;
                    _jmenu._lightOFF.enabled = true;
                    OnOff();
                }
            }
        }
        else
        {
            // Without the flashlight item, the light object is forced off every frame.
            _fonarik.SetActive(false);
        }

        if (_fonarik_light == true)
        {
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward * lineR);
            Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * lineR);
            // Only the first collider hit counts, so anything between the camera and an enemy
            // blocks the beam.
            if (Physics.Raycast(ray, out shootHit, lineR))
            {
                if (shootHit.collider.tag == "Enemy" || shootHit.collider.tag == "EnemLocal")
                {
                    _enemhealth = shootHit.collider.GetComponent<enemHealth>();
                    if (_enemhealth != null)
                    {

                        // Runs once per frame for as long as the beam rests on the enemy.
                        _enemhealth.TakeDamage();
                    }

                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the light object to match _fonarik_light; callers set the flag first.
    /// </summary>
    public void OnOff()
    {
        if (_fonarik_light == true)
        {
            _fonarik.SetActive(true);
        }
        else
        {
            _fonarik.SetActive(false);
        }
    }
}
