/*
 * Zone that changes which objects are active when the player enters it, and again after delays. On
 * entry it activates _onActive and deactivates _OffActive, then starts two coroutines. After
 * _timeOn seconds one of them keeps the _onActiOnTimer objects active every frame. After _timeOff
 * seconds the other deactivates the _offActiOnTimer objects, one per frame. While
 * FPSCharControlerPlayer's static death flag is set, Update stops all of these coroutines each
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ActiveZone : MonoBehaviour
{
    public GameObject[] _onActive;
    public GameObject[] _OffActive;
    public GameObject[] _destroiObj;

    public GameObject[] _onActiOnTimer;
    public GameObject[] _offActiOnTimer;

    [Space(10)]
    public float _timeOn = 3, _timeOff = 3;
    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
    {
        if (FPSCharControlerPlayer._playerdead)
        {
            StopAllCoroutines();
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ActiveOn();
            DeActive();
            // Every entry starts a new pair of coroutines and does not stop the earlier ones, so
            // repeated entries run several at once.
            StartCoroutine(ActOnTimer());
            StartCoroutine(ActOffTimer());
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
    void ActiveOnTime()
    {
        for (int i = 0; i < _onActiOnTimer.Length; i++)
        {
            if (_onActiOnTimer[i] != null)
            {
                _onActiOnTimer[i].SetActive(true);
            }
        }
    }
    void DeActiveOnTime()
    {
        for (int i = 0; i < _offActiOnTimer.Length; i++)
        {
            if (_offActiOnTimer[i] != null)
            {
                _offActiOnTimer[i].SetActive(false);
            }
        }
    }

    IEnumerator ActOnTimer()
    {
        yield return new WaitForSeconds(_timeOn);
        // This loop runs until the coroutine is stopped, so any other script that deactivates
        // these objects is overridden on the next frame.
        while (true)
        {
            for (int i = 0; i < _onActiOnTimer.Length; i++)
            {
                if (_onActiOnTimer[i] != null)
                {
                    _onActiOnTimer[i].SetActive(true);
                }
            }
            yield return null;
        }
    }
    IEnumerator ActOffTimer()
    {
        int a = 0;
        yield return new WaitForSeconds(_timeOff);
        // One index is handled per frame. With three entries, the last one goes inactive two
        // frames after the first.
        while (a < _offActiOnTimer.Length)
        {
            if (_offActiOnTimer[a] != null)
            {
                _offActiOnTimer[a].SetActive(false);
            }
            a++;
            yield return null;
        }

    }
}
