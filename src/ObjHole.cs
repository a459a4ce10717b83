using UnityEngine;

// этот скрипт устанавливаеться на триггер чтобы игнорировать коллизию с гоббджектом чтобы игрок или моб проваливались сквозь стены
public class ObjHole : MonoBehaviour {

	public GameObject _gobjCollider;
	/// <summary>
	/// While inside, Player and Enemy pass through _gobjCollider.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player" || other.tag== "Enemy") {

			Physics.IgnoreCollision (other.GetComponent<Collider> (), _gobjCollider.GetComponent<Collider> (), true);
		}
	}

	void OnTriggerExit(Collider other){
		if (other.tag == "Player" || other.tag== "Enemy") {
			Physics.IgnoreCollision (other.GetComponent<Collider> (), _gobjCollider.GetComponent<Collider> (), false);
		}
	}
}
