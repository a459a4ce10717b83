using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Fires its event once, on Start.
/// </summary>
public class FinalTimeLine : MonoBehaviour
{
    public UnityEvent m_MyEvent;

    public bool _reactcomplit;
    // Start is called before the first frame update
    void Start()
    {
        React();
    }

    void React()
    {
        if (m_MyEvent != null)
        {
            m_MyEvent.Invoke();
        }
    }
}
