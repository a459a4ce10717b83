using UnityEngine;

/// <summary>
/// Spawns its enemy at a random point of the EnemWaypoint on the same object, once until
/// _HendPoint is cleared.
/// </summary>
public class EnemySpoun : MonoBehaviour
{
    public GameObject _enemyPref;//префаб врага
    public bool _HendPoint;//враг уже создан
    private EnemWaypoint _waypoint;

    void Start()
    {
        _waypoint = GetComponent<EnemWaypoint>();
        SpounEnemy();
    }

    public void SpounEnemy()
    {
        if (!_HendPoint)
        {
            Transform _point = _waypoint._enemySpountPoint[Random.Range(0, _waypoint._enemySpountPoint.Length)];
            Instantiate(_enemyPref, _point.position, _point.rotation);
            _HendPoint = true;
        }
    }
}
