/*
 * Drives a fade image: FOn and Foff set the Animator's ONOFF flag, and FadeWstart stores a cyan
 * colour, a duration and a darkening flag in public fields. Start must run before FOn or Foff,
 * because it caches the Animator they use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fading : MonoBehaviour
{
    public float _flashTime=2;
    public float _flashTimeStart=3;
    public float _flashTimeEnd = 0.8f;
    private float _flashSpeed;//скорость появления затиинения

    private RawImage _fadeImag;
    public Color FlashColour;
    public bool _darkimg;
    private Color Startcol;
    public bool _testb;
    public bool _blakOK;
    public float _timeUp; //время появления
    public float _timeoff;//время исчезания
    public bool _cler;


    private Animator _anim;
    // Use this for initialization
    void Start()
    {
        _fadeImag = GetComponent<RawImage>();
        _anim = GetComponent<Animator>();
    }

    public void Foff()
    {
        _anim.SetBool("ONOFF", false);
    }
    public void FOn()
    {
        _anim.SetBool("ONOFF", true);
    }

    public void FadeWstart(float _tmzaderjka)
    {
        FlashColour = Color.cyan;
        _flashTime = _tmzaderjka;
        _darkimg = true;
    }
}
