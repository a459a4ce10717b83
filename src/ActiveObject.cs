/*
 * One-way switch fired by the player. On entry it activates the _onActive objects and deactivates
 * the _OffActive ones, and nothing here undoes either change. The _onActive objects are hidden at
 * Start, so they appear only on entry. Null array slots are skipped.
 */
using UnityEngine;

public class ActiveObject : MonoBehaviour
{
    public GameObject[] _onActive;
    public GameObject[] _OffActive;
    public GameObject[] _destroiObj;
    // Start is called before the first frame update
    void Start()
    {
        StartDeactiv();
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ActiveOn();
            // Activation runs first, so an object listed in both arrays ends up inactive.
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
        for (int i = 0; i < _OffActive.Length; i++)
        {
            if (_OffActive[i] != null)
            {
                _OffActive[i].SetActive(false);
            }
        }
    }
    void DestrOb()
    {
        for (int i = 0; i < _destroiObj.Length; i++)
        {
            if (_destroiObj[i] != null)
            {
                _destroiObj[i].SetActive(true);
            }
        }
    }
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
