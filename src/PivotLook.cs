/*
 * Turns this object each frame to face the object tagged "Golova", found once at start.
 */
using UnityEngine;

public class PivotLook : MonoBehaviour {
	private GameObject _playerGolovs;
	void Start () {
		_playerGolovs = GameObject.FindGameObjectWithTag("Golova");		
	}

	void Update () {
		transform.LookAt (_playerGolovs.transform.position);		
	}
}
