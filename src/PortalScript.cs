/*
 * Teleports the player to _locationPoint when they enter this trigger. It plays the portal clip
 * unless the source is already playing, starts a fade, and 0.3 seconds later GoPortal moves the
 * player so the jump happens behind the fade. With _destroyOn set, the portal removes itself 2.5
 * seconds after the teleport.
 */
using UnityEngine;
using UnityEngine.Events;

public class PortalScript : MonoBehaviour
{
    public Transform _locationPoint;

    private GameObject _player;
    public bool _destroyOn;
    private Fading _faiding;

    public AudioClip _pClip;
    private AudioSource _asurse;
    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        _faiding = GameObject.Find("FadeImag").GetComponent<Fading>();
        _asurse = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            if (!_asurse.isPlaying)
            {
                _asurse.PlayOneShot(_pClip);
            }

            _faiding.FadeWstart(0.28f);
            // GoPortal is invoked by name; the 0.3 s delay is slightly longer than the 0.28 passed
            // to the fade.
            Invoke("GoPortal", 0.3f);
        }

    }

    void GoPortal()
    {

        _player.transform.position = _locationPoint.position;
        if (_destroyOn)
        {

            Destroy(this.gameObject, 2.5f);

        }
    }
}
