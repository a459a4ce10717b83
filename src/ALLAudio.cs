using System.Collections;
using UnityEngine;

/// <summary>
/// Level music and the clock chime, on the AudioSource beside it.
/// </summary>
public class ALLAudio : MonoBehaviour
{
    public bool audioDangeros;//играть тревожную музыку
    public AudioClip _dangerClip;//тревожная музыка
    public AudioClip _calmClip;//спокойная музыка
    public AudioClip _chimeClip;//удар часов
    private AudioSource _asource;

    void Awake()
    {
        _asource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the danger music while audioDangeros is set, the calm music otherwise.
    /// </summary>
    public void DengClip()
    {
        if (audioDangeros)
        {
            _asource.clip = _dangerClip;
        }
        else
        {
            _asource.clip = _calmClip;
        }
        _asource.Play();
    }

    /// <summary>
    /// бой часов: hour ударов, один за другим
    /// </summary>
    public void ClockChime(int hour)
    {
        StartCoroutine(Chime(hour));
    }

    IEnumerator Chime(int hour)
    {
        for (int i = 0; i < hour; i++)
        {
            _asource.PlayOneShot(_chimeClip);
            yield return new WaitForSeconds(_chimeClip.length);
        }
    }
}
