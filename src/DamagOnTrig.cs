using UnityEngine;

// нанесение урона при входжении противника в триггер
public class DamagOnTrig : MonoBehaviour {
	public AudioClip _clipA;
	private AudioSource _aSourse;
	private FPSCharControlerPlayer _fpschar;
	public bool _Destroycoll;
	void Start () {
		// The AudioSource is fetched only when a clip is set. Without a clip the hit is silent.
		if (_clipA != null) {
			_aSourse = GetComponent<AudioSource>();
		}

		_fpschar = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSCharControlerPlayer>();	
	}

	void Update () {	
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			if (_aSourse != null) {
				if (_aSourse.isPlaying == false) {
					_aSourse.PlayOneShot (_clipA);
				}
			}
			// Death comes 0.2 s later, after the hit sound starts; the call waits on the player, so
			// destroying this object below does not cancel it.
			_fpschar.Invoke ("DeadPlayer", 0.2f);
		}
		// Removes this object on any trigger entry, not only the Player's.
		if (_Destroycoll==true)// на уничтожение колайдера при касании лучше установить на prefab каторый будет создаваться на сцене скажем при выйстреле из пушки помещяешь prefab raycast next destroy him  6 сек например
			Destroy (gameObject);
	}


	void PLDead(){
		_fpschar.DeadPlayer ();
	}
}
