/*
 * Swaps two groups of objects when the player enters the trigger. Start sets the "before" state,
 * with _onActive hidden and _destroiObj shown, and entry reverses it. Nothing switches back, and
 * re-entry just applies the same states again.
 */
using UnityEngine;

public class ActiveSobitie : MonoBehaviour
{
    public GameObject[] _onActive;
    public GameObject[] _destroiObj;
    // Start is called before the first frame update
    void Start()
    {
        DeActive();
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
        // This loop runs after the activation loop, so an object in both arrays ends up inactive.
        for (int j = 0; j < _destroiObj.Length; j++)
        {
            if (_destroiObj[j] != null)
            {
                _destroiObj[j].SetActive(false);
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
        for (int j = 0; j < _destroiObj.Length; j++)
        {
            if (_destroiObj[j] != null)
            {
                _destroiObj[j].SetActive(true);
            }
        }
    }

}
