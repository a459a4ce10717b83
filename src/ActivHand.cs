/*
 * Drives the on-screen cursor icons from shared static flags that other scripts set. Each frame
 * Update copies the flags into inspector-visible fields and decides whether the crosshair shows;
 * ActiveKursor then switches the hand, lock, key, crosshair and grab images to match. Crosshair
 * visibility is worked out here, so any write to _BoolPricel from elsewhere is replaced on the
 * next frame. Start needs a MenuGlav and a DragDropObjects in the scene, plus the two hand images
 * under JOYSTICK_can.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActivHand : MonoBehaviour
{
    DragDropObjects _dragdropObj;
    public GameObject _handActive,
        _zamok,
        _Pricel,
        _FKey,
        _zamokEL;
    public Image _handTake,
        _hand_off;
    /// <summary>
    /// Static, so interaction scripts can raise these without a reference to this component; a flag
    /// stays set until some code clears it.
    /// </summary>
    public static bool _BoolHActive,
        _BoolZamok,
        _BoolPricel,
        _BoolFKey,
        _BoolZamokEL;
    public bool H,
        Z,
        P,
        FK,
        ZEL;
    public bool _androidOFF;

    // Start is called before the first frame update
    void Start()
    {
        // Read once here, so later changes to MenuGlav._androiOff are not picked up.
        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;
        _dragdropObj = FindObjectOfType<DragDropObjects>();

        _handTake = GameObject.Find("JOYSTICK_can/Hand_Take").GetComponent<Image>();
        _hand_off = GameObject.Find("JOYSTICK_can/Hand_off").GetComponent<Image>();
        _Pricel.SetActive(true);
        // Hides everything, including the crosshair enabled just above; the first Update then
        // shows only what the flags call for.
        SswitchKursor();
    }

    // Update is called once per frame
    void Update()
    {
        H = _BoolHActive;
        Z = _BoolZamok;
        P = _BoolPricel;
        FK = _BoolFKey;
        ZEL = _BoolZamokEL;

        // Example: with _androidOFF true and _BoolZamok true the crosshair is hidden and the lock
        // icon shows; with _androidOFF false the crosshair stays on whatever the other flags are.
        if (_androidOFF && (_BoolHActive || _BoolZamok || _BoolFKey || _dragdropObj.Grab))
        {
            _BoolPricel = false;
        }
        else
        {
            _BoolPricel = true;
        }
        ActiveKursor();
    }

    public void SswitchKursor()
    {
        _handActive.SetActive(false);
        _zamok.SetActive(false);
        _Pricel.SetActive(false);
        _FKey.SetActive(false);
        _zamokEL.SetActive(false);
        _handTake.enabled = false;
        _hand_off.enabled = false;
    }
    void ActiveKursor()
    {
        if (!_BoolHActive&& !_BoolFKey)
        { _handTake.enabled = false; }
        // Grabbing wins here: the hand_off image replaces the take image, and the branches below
        // only enable _handTake while _hand_off is off, so this must run before them.
        if (_dragdropObj.Grab)
         {
            _hand_off.enabled = true;
            _handTake.enabled = false;
        }
        else
        {
            _hand_off.enabled = false;
        }


        if (_BoolHActive)
        {
            // When _androidOFF is false the hand object is left as it is, and the shared _handTake
            // image stands in for it.
            if (_androidOFF) 
            { 
                _handActive.SetActive(true);
            }
            else if (!_hand_off.enabled)
            {
                _handTake.enabled = true;
            }
        }
        else
        {
            _handActive.SetActive(false);
        }
        if (_BoolZamok)
        {
            _zamok.SetActive(true);
        }
        else
        {
            _zamok.SetActive(false);
        }
        if (_BoolFKey)
        {
            if (_androidOFF)
            {
                _FKey.SetActive(true);
            }
            else if (!_hand_off.enabled)
            {
                _handTake.enabled = true;
            }
        }
        else
        {
            _FKey.SetActive(false);
        }
        if (_BoolPricel)
        {
            _Pricel.SetActive(true);
        }
        else
        {
            _Pricel.SetActive(false);
        }

        if (_BoolZamokEL)
        {
            _zamokEL.SetActive(true);
        }
        else
        {
            _zamokEL.SetActive(false);
        }
    }
}
