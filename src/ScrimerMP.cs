/*
 * Jump-scare sound. When the player enters, a random clip from _akrik is chosen and played unless
 * the source is already playing, and the object is destroyed timedestroy seconds later.
 */
using UnityEngine;

public class ScrimerMP : MonoBehaviour
{
    public AudioClip[] _akrik;
    private AudioSource _asurse;

    public int proverka;
    int cl;

    public float timedestroy = 2;

    // Start is called before the first frame update
    void Start()
    {
        _asurse = GetComponent<AudioSource>();
        // The integer form of Random.Range excludes its upper bound, so every index from 0 to
        // Length-1 can be picked.
        cl = Random.Range(0, _akrik.Length);
        _asurse.clip = _akrik[cl];
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _asurse = GetComponent<AudioSource>();
            cl = Random.Range(0, _akrik.Length);
            _asurse.clip = _akrik[cl];
            AdPlay();
        }
    }
    private void OnTriggerStay(Collider other)
    {

    }
    void AdPlay()
    {
        if (!_asurse.isPlaying)
        {
            _asurse.Play();
        }
        // Each entry schedules another Destroy, and the earliest one scheduled removes the object.
        Destroy(this.gameObject, timedestroy);
    }



}
