// Replacement for FixedTouchField of the touch joystick package, which can't be had; written from its
// one caller, JoystikScript, which reads TouchDist each frame: how far the finger was dragged over the
// field since the last frame.
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedTouchField : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Vector2 TouchDist;
    Vector2 _last;

    public void OnPointerDown(PointerEventData eventData)
    {
        _last = eventData.position;
    }
    public void OnDrag(PointerEventData eventData)
    {
        TouchDist += eventData.position - _last;
        _last = eventData.position;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
    }
    void LateUpdate()
    {
        TouchDist = Vector2.zero;
    }
}
