using UnityEngine;
using System;
using System.Linq;

// скрипт должен быть прицеплен к терейну так как он определяет зону в которой публикуються игровые обьекты
// также на терейне должны быть псоуты  со стоковым значением TAG для терейна
public class ScrimerSpoun : MonoBehaviour {
	public string _tag = "Scrim_Point";
	public string _ScemZonName;
	public GameObject _ScremPref;
	public int _amtScrim;
	public string _remark;
	[Space(20)]
	public Transform [] _SceemSpounPoint;
	private bool [] _sppointacup;
	GameObject go;

	void Start () {
		// Points set in the inspector win. Only an empty array is filled from the zone's children
		// that have _tag.
		if (_SceemSpounPoint.Length <= 0) {// если массив пуст заполнить его
		 go = GameObject.Find (_ScemZonName);
		_SceemSpounPoint=	GetChildsWithTag (go.transform, _tag);
		}
		SpreadScrimer ();
	}	
	void Update () {	
	}

	public Transform[] GetChildsWithTag(Transform parent, string tag)
	{
		return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
	}
	/// <summary>
	/// рассеивает обьекты в определенной зоне
	/// </summary>
	public void SpreadScrimer(){
		GameObject zon = GameObject.Find (_ScemZonName);
		if (zon != null) {
			if (zon.activeSelf == true) {
				if (_SceemSpounPoint.Length <= 0) {// если массив пуст выйдет
					return;
				}
				// The loop below only advances on a free point. With more scrims than points it
				// would never end. For example, 8 scrims and 5 points becomes 5, one per point.
				if (_amtScrim > _SceemSpounPoint.Length) {
					_amtScrim = _SceemSpounPoint.Length;
				}
				int _lenpoint = _SceemSpounPoint.Length;
				_sppointacup = new bool[_lenpoint];
				for (int i = 0; i < _amtScrim;) {
					int rand = UnityEngine.Random.Range (0, _SceemSpounPoint.Length);
					Transform _spPointB = _SceemSpounPoint [rand];
					if (_sppointacup [rand] == false) {
						GameObject _instprefab = Instantiate (_ScremPref, _spPointB.position, _spPointB.rotation);
						_instprefab.transform.parent = _spPointB;
						_sppointacup [rand] = true;
						i++;
					}
				}
			}
		}
	}


}
