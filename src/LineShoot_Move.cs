using UnityEngine;


//колебание лайна вертет вдоль  рандомными значенями
public class LineShoot_Move : MonoBehaviour {
	private Vector3 _startpositionLine;
	public float _lineUp;// либо юп либо форвард 
	public float _timechengUp;
	public float _chengMin;
	public float _changMax;
	private bool UpOk;
	private float _tm;
	public float _smoothUp;	

	void Start () {
		// The swing interval is picked once, between _chengMin and _changMax.
		_timechengUp = Random.Range (_chengMin, _changMax);
		_startpositionLine = transform.localPosition;
	}
	

	void Update () {
		_tm += Time.deltaTime;
		if (_tm >= _timechengUp) {
			if (UpOk == false) {
				// Alternates each interval between the start position raised _lineUp along the
				// object's own up, and the start position itself. Lerp runs once,
				// so _smoothUp 0.5 jumps halfway.
				transform.localPosition = Vector3.Lerp (transform.localPosition, _startpositionLine + transform.localRotation*Vector3.up*_lineUp,_smoothUp);
				UpOk = true;
				_tm = 0;
			} else {
				transform.localPosition = Vector3.Lerp (transform.localPosition, _startpositionLine,_smoothUp);
				UpOk = false;
				_tm = 0;
			}
		}
	
	}
}
