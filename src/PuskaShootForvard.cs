/*
 * Spawns a copy of _bullet at spounBullet's position and rotation every speedShoot seconds; with
 * the default 1, one shot per second.
 */
using UnityEngine;

public class PuskaShootForvard : MonoBehaviour {
	public GameObject _bullet;
	public float speedShoot = 1;
	public float _agrDistans = 15;
	public float _zaderjka;
	public Transform spounBullet;
	private bool _shootOk;
	public bool _activate;
	private float t;

	void Start () {
	
	}

	void Update () {
		t += Time.deltaTime;
		if (t >= speedShoot) {
			Shooting ();
			t = 0;
		}
	}

	void Shooting(){		
		Instantiate (_bullet, spounBullet.position, spounBullet.rotation);
	}
}
