using UnityEngine;
using System;
using Random = UnityEngine.Random;

// скрипт на форму с коллайдером реагирует на игрока оперная аудио планшет на коллайдере при вхожднии зоны срабатывает скрипт 
// скрипт применяеться для звукового сопровождения испуга игрока
public class ScrimMonstReact2V : MonoBehaviour {
	public GameObject _monstr;
	public AudioClip _scrimClip;
	private AudioSource _asurs;
	private Animator _anim;
	public bool _CrouchRun;
	public float _destrMonstr=1;
	public float _destrTriger = 1.5f;

	void Start () {
		_asurs = GetComponent<AudioSource> ();
		if (_asurs == null) {
			_asurs = gameObject.AddComponent<AudioSource> ();
			_asurs.playOnAwake = false;
		}

		// The Animator is fetched before the monster is hidden. The monster stays inactive until
		// the player enters.
		_anim = _monstr.GetComponent<Animator> (); 
		_monstr.SetActive (false);
	}
	

	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			ActivMonst ();
            // The trigger and its AudioSource are removed _destrTriger seconds later. This also
            // ends the scream clip.
            Destroy(gameObject, _destrTriger);
        }
	}

	void ActivMonst(){
		_asurs.PlayOneShot (_scrimClip);
		_monstr.SetActive (true);
	if (_CrouchRun == true) {
			_anim.SetFloat ("RUN", 1);
		} else {
			_anim.SetFloat ("RUN",0);
		}
		Destroy (_monstr, _destrMonstr);
	}
}
