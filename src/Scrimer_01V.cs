using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Scare image: on entry it plays a scream and grows the image from half to full scale. It is
/// hidden after timedestroy seconds or when the player leaves, whichever comes first.
/// </summary>
public class Scrimer_01V : MonoBehaviour
{
    public RawImage _rwImage;

    private bool _picok;

    public AudioClip _a_krik;
    private AudioSource _asurse;

    public float timedestroy = 2;

    private Vector3 havscale = new Vector3(0.5f, 0.5f);
    private Vector3 fuulscale = new Vector3(1, 1);
    // Start is called before the first frame update
    void Start()
    {
        _rwImage.enabled = false;
        _rwImage.rectTransform.localScale = havscale;
        _asurse = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (_picok == true)
        {
            _rwImage.enabled = true;
            // Lerp with Time.deltaTime * 8 closes about 8 times the frame time of the remaining
            // gap each frame, so it eases toward full scale without quite reaching it.
            _rwImage.rectTransform.localScale = Vector3.Lerp(_rwImage.rectTransform.localScale, fuulscale, Time.deltaTime * 8);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _asurse.clip = _a_krik;
            _asurse.Play();
            _picok = true;
            // A hide still pending from an earlier entry is dropped, so it can't cut this scare short.
            CancelInvoke("DestImage");
            Invoke("DestImage", timedestroy);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            DestImage();
        }
    }

    void DestImage()
    {
        _picok = false;
        _rwImage.rectTransform.localScale = havscale;
        _rwImage.enabled = false;
        _asurse.Stop();
    }
}
