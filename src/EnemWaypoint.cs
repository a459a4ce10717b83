/*
 * Collects this object's direct children, in hierarchy order, into an array during Awake.
 */
using UnityEngine;

public class EnemWaypoint : MonoBehaviour 
{

    public Transform[] _enemySpountPoint;

	void Awake () 
    {
        // Children added after Awake are not included.
        _enemySpountPoint = new Transform[transform.childCount];

        for(int i = 0; i < _enemySpountPoint.Length; i++)
        {
            _enemySpountPoint[i] = transform.GetChild(i);
        }
	}
}
