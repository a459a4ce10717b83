using UnityEngine;

//стреляние через рендерер лайн  перемещение пули вдоль лайна
public class LineShoot : MonoBehaviour {
	private LineRenderer _lineShoot;
	private AudioSource _aSurse;
	public AudioClip[] _aclip;
	private Ray _shootRay;
	private RaycastHit _shootHit;
	public LayerMask _mask;
	public float speedshoot;
	private float _tm;
    private ParticleSystem _particlepe;
	public float _distansP; // растояние там где пуля ударилась о обьект
	public float _range = 100f;	
	public float _spherRadius = 0.3f; // радиус коллайда для броска луча cost Phisix
	public bool _deodOk;
	private float tm;
	public bool AUOK;
	private FPSCharControlerPlayer _fpschar;

	void Start () {
		_lineShoot = GetComponent <LineRenderer> ();
		_aSurse = GetComponent<AudioSource> ();
		_particlepe = GetComponentInChildren <ParticleSystem>();
		AuClPlay (0);
		_fpschar = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSCharControlerPlayer> ();
	}

	/// <summary>
	/// Every speedshoot seconds Shoot shows the line for one frame. All other frames it is hidden.
	/// </summary>
	void Update () {
		_tm += Time.deltaTime;
		if (_tm >= speedshoot) {
			Shoot ();
			_tm = 0;
		} else {
			OffEn ();	
		}
		
		if (Time.timeScale == 0) {
			_aSurse.Stop ();
		}

		// ray for destr phisix 
		Ray _ray = new Ray (transform.position, transform.forward);
		// The kill check is separate from the visible line. It is a sphere cast of _spherRadius,
		// filtered by _mask. After a kill, _deodOk blocks further checks for 2 s. While time is
		// stopped the sound stays off; it starts again once time runs.
		if (_deodOk == false) {
			if (Time.timeScale != 0) AuClPlay (0);
			RaycastHit _raych;
			if (Physics.SphereCast (_ray, _spherRadius,out _raych,_range,_mask)) {
				if (_raych.collider.tag == "Player") {
					if (FPSCharControlerPlayer._playerdead == false) {
						_fpschar.DeadPlayer ();
						_deodOk = true;
					}
				}
					
			}
		}
		// friver		
		if (_deodOk == true) {
			tm += Time.deltaTime;
			if (tm >= 2) {
				_deodOk = false;
				tm = 0;
			}
		}
	}

	void Shoot(){
		_lineShoot.enabled = true;
		_lineShoot.SetPosition (0, transform.position);
		_shootRay = new Ray (transform.position, transform.forward);
		Debug.DrawRay (transform.position, transform.forward* _range );
		// This ray has no mask, so the line stops at the first collider. With no hit it is drawn
		// at full _range.
		if (Physics.Raycast (_shootRay, out _shootHit, _range) ) { // ray card
			_lineShoot.SetPosition (1, _shootHit.point);
			_distansP = Vector3.Distance (transform.position, _shootHit.point);

		
			if (_particlepe != null) {
				// The particle start speed equals the hit distance. For example, a hit 12 units
				// away gives speed 12.
				_particlepe.startSpeed = _distansP;
			}

		} else {
			_lineShoot.SetPosition (1,transform.position + transform.forward*_range);
		}
	}

	void OffEn(){
		_lineShoot.enabled = false;
	}

	/// <summary>
	/// Starts the clip only when the source is idle, so a playing sound is not restarted.
	/// </summary>
	void AuClPlay(int clipId){
		AUOK = true;
		if (_aSurse.isPlaying == false) {
			_aSurse.clip = _aclip[clipId];
			_aSurse.Play ();	
		}
	}


}
