// Plain stand-in for AD_Manager of the ad service (no ad network, no ads shown): the game tells it of
// each death through Condition(), and it only counts them.
using UnityEngine;

public class AD_Manager : MonoBehaviour
{
    public int _deaths;

    public void Condition()
    {
        _deaths++;
    }
}
