using UnityEngine;


//удаление ды для применения пулей демаджера в игре для аттаки моба или игрока
public class BooletTransForv : MonoBehaviour {
	public float _speed = 50; // здесь можно регулировать скорость разлетания от далему  (когда добавлете эффект для полета пули)

	void Start () {
		
	}

	void Update () {
		// Moves along its own forward at _speed units per second. At 50, it covers 200 units in
		// its 4 second life.
		transform.Translate (Vector3.forward * _speed * Time.deltaTime);
		Destroy (gameObject, 4);
	}
}
