/*
 * Slides this object along its own left or right axis at speedwark units per second, and reverses
 * direction each time it enters a trigger tagged "PushCollider".
 */
using UnityEngine;


// app to moving the cannon
public class Puska_Krlugl_MOVE : MonoBehaviour {
	private Transform _puska;
	public bool LeftRight;
	public float speedwark= 5;
	public float Tm;
	void Update () {
		if (LeftRight == true) { 
			transform.Translate (Vector3.left * speedwark * Time.deltaTime);
		} else {
			transform.Translate (Vector3.right * speedwark * Time.deltaTime);
		}
	}
	public void OnTriggerEnter(Collider other){
		if (other.tag == "PushCollider") {
			LeftRight = !LeftRight;
		}
	}
}
