/*
 * Hands control from the first-person player to a cinematic camera when the player walks into this
 * object's trigger, then hands it back. Play disables the player's movement and look components
 * and this trigger, fades, enables the camera tagged "cinmash" and starts the director. FinishScen
 * is public and not called within this class; it shows the info text, and four seconds later OffC
 * fades again, hides the text and camera and re-enables the player components.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class ActivTimeline : MonoBehaviour
{
    public PlayableDirector _playbledir;
    private Camera _camCinmash;
    private Collider _collider;

    private Fading _fading;

    public bool finconec;
    private FPSCharControlerPlayer _fpscontrl;

    private CameraFPS _camfps;
    public Text _infotext;

    void Start()
    {
        _fading = GameObject.Find("FadeImag").GetComponent<Fading>();
        _collider = GetComponent<Collider>();
        _camCinmash = GameObject.FindGameObjectWithTag("cinmash").GetComponent<Camera>();
        _fpscontrl = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSCharControlerPlayer>();
        _camfps = GameObject.FindGameObjectWithTag("Player").GetComponent<CameraFPS>();
        _infotext.enabled = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Play();
        }
    }

    void Play()
    {
        _fpscontrl.enabled = false;
        _camfps.enabled = false;
        _fading.FadeWstart(0.3f);
        // The trigger is never re-enabled, so entering it a second time cannot restart the
        // cutscene.
        _collider.enabled = false;
        _camCinmash.enabled = true;
        _playbledir.Play();
    }

    public void FinishScen()
    {
        _fading = GameObject.Find("FadeImag").GetComponent<Fading>();
        _camCinmash = GameObject.FindGameObjectWithTag("cinmash").GetComponent<Camera>();
        _infotext.enabled = true;
        // OffC is found by its name string, so renaming that method breaks this call without a
        // compile error.
        Invoke("OffC", 4);
    }
    public void OffC()
    {
        _fading.FadeWstart(0.3f);
        _infotext.enabled = false;
        _camCinmash.enabled = false;
        finconec = false;
        _fpscontrl.enabled = true;
        _camfps.enabled = true;
    }
}
