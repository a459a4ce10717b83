/*
 * When the player enters the trigger, this object is destroyed if _chousedistr is _Destroy, and
 * the inspector-assigned event is then invoked.
 */
using UnityEngine;

using UnityEngine.Events;

public class Reaction : MonoBehaviour
{
    public ChouseDistr _chousedistr;
    public UnityEvent m_MyEvent;

    void Start()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            React();
        }
    }
    private void React()
    {
        if (_chousedistr == ChouseDistr._Destroy)
        {
            // Unity defers Destroy until the end of the frame, so the event below still fires.
            Destroy(this.gameObject);
        }

        if (m_MyEvent != null)
            m_MyEvent.Invoke();
    }
}
