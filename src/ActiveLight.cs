/*
 * Shows a group of objects only while the player is inside this trigger. They are hidden at Start,
 * activated on entry and deactivated on exit. Null slots are skipped.
 */
using UnityEngine;

public class ActiveLight : MonoBehaviour
{
    public GameObject[] _onActive;
    // Start is called before the first frame update
    void Start()
    {
        StartDeactiv();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ActiveOn();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            DeActive();
        }
    }

    void ActiveOn()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {
            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(true);
            }
        }
    }
    void DeActive()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {
            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does the same as DeActive; it runs at Start so the objects begin hidden whatever their state
    /// in the scene.
    /// </summary>
    void StartDeactiv()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {
            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(false);
            }
        }
    }
}
