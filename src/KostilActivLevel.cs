using UnityEngine;

/// <summary>
/// Every frame while the player is dead, the listed objects are forced active.
/// </summary>
public class KostilActivLevel : MonoBehaviour
{
    public GameObject[] _ActivePredmet;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (FPSCharControlerPlayer._playerdead)
        {
            ActiveOnTime();
        }
    }
    void ActiveOnTime()
    {
        for (int i = 0; i < _ActivePredmet.Length; i++)
        {
            if (_ActivePredmet[i] != null)
            {
                _ActivePredmet[i].SetActive(true);
            }
        }
    }
}
