// Replacement for FixedJoystick of the touch joystick package, which can't be had; written from its one
// caller, JoystikScript, which reads Horizontal and Vertical. A finger dragged from the joystick's
// centre gives -1..1 on each axis over radius screen pixels; letting go returns it to the centre.
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float radius = 100;
    Vector2 input;

    public float Horizontal => input.x;
    public float Vertical => input.y;

    public void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 d = (eventData.position - (Vector2)transform.position) / radius;
        input = d.magnitude > 1 ? d / d.magnitude : d;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
    }
}
