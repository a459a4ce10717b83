/*
 * Plays a scare sound up to _colPlay times when the player enters this trigger, then shows
 * _rwImage growing from half to full scale, and destroys this object once the sound stops. The
 * AdPlay coroutine checks every 2 s and starts the clip only when nothing is playing. Reaching the
 * count sets _picok, which Update watches each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// скрипт применяеться для проигрывания звуков  изображения при входе в определенную зону
public class ScrimerMP2V : MonoBehaviour {

	public RawImage _rwImage;
	public bool _picok;
	public AudioClip _akrik;
	private AudioSource _asurse;
	[Tooltip ("сколько раз проигрывать музыку")]
	public int _colPlay;
	public int proverka;
	public bool _prbool;
	private int i;


	// Use this for initialization
	void Start () {
		if (_rwImage !=null) {			
			_rwImage.enabled = false;
            _rwImage.GetComponent<RectTransform>().localScale = havscale;
        }
		_asurse = GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () {
		_prbool = _asurse.isPlaying;

		if (_picok == true) {
			if (_rwImage != null) {
				_rwImage.enabled = true;
                // Closing a Time.deltaTime*8 share of the remaining gap each frame eases the scale
                // toward full size rather than reaching it at a set time.
                _rwImage.GetComponent<RectTransform>().localScale = Vector3.Lerp(_rwImage.GetComponent<RectTransform>().localScale, fuulscale, Time.deltaTime *8);
            }
			if (_asurse.isPlaying == false ) {
				DestImage ();
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			AdPlay ();
			StartCoroutine (AdPlay ());
		}	
	}
   public float timedestroy = 2;
	void OnTriggerStay(Collider other){
	
	}
	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
		}
	}
	Vector3 havscale = new Vector3 (.5f, .5f);
	Vector3 fuulscale = new Vector3 (1f, 1f);
	void DestImage(){		
		_picok = false;
		if (_rwImage != null) {
            _rwImage.GetComponent<RectTransform>().localScale =havscale ;
            _rwImage.enabled = false;
		}
		StopCoroutine (AdPlay ());
		Destroy (gameObject);
	}

	IEnumerator  AdPlay (){
		while (true) {
	      if (_picok == false) {
				_asurse.clip = _akrik;
				// With _colPlay 3, i reaches 3 on the third idle tick, and the check below sets
				// _picok on that same tick.
				if (i < _colPlay) {
					if (!_asurse.isPlaying) {
						_asurse.PlayOneShot (_asurse.clip, 1f);
						i++;
						proverka = i;
					}
				}
				if (i >= _colPlay) {
					_picok = true;
				}

			}
			yield return new WaitForSeconds (2f);
		}
	}
}
