using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Exposes a held state for touch buttons. Pressed stays true from pointer down until pointer up.
/// </summary>
public class FixedButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
 {
    public bool Pressed;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
    }
}
