using UnityEngine;

/// <summary>
/// Take and put: F or the touch take button. Each frame it looks along the main camera within
/// _reach and sets the hints that ActivHand shows.
/// </summary>
public class DragDropObjects : MonoBehaviour
{
    public float _reach = 3;//длина руки
    public float _holdDistance = 1.5f;//где держать предмет
    public bool Grab;//предмет в руках
    private GameObject _look;//на что смотрит игрок
    private GameObject _held;//что несет
    private Transform _cam;

    void Start()
    {
        _cam = Camera.main.transform;
    }

    void Update()
    {
        _look = null;
        ActivHand._BoolFKey = false;
        ActivHand._BoolHActive = false;
        RaycastHit hit;
        if (!Grab && Physics.Raycast(new Ray(_cam.position, _cam.forward), out hit, _reach))
        {
            GameObject obj = hit.collider.gameObject;
            if (obj.tag == "KeyNight" || obj.GetComponent<InventDoorKeys>() != null)//деталь или ключ
            {
                _look = obj;
                ActivHand._BoolFKey = true;
            }
            else if (obj.GetComponent<Rigidbody>() != null)//можно нести
            {
                _look = obj;
                ActivHand._BoolHActive = true;
            }
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            Pushbattn();
        }
        if (Grab)
        {
            _held.transform.position = _cam.position + _cam.forward * _holdDistance;
        }
    }

    /// <summary>
    /// Puts down what is held; else takes a detail or a key, or picks up a movable object.
    /// </summary>
    public void Pushbattn()
    {
        if (Grab)//положить
        {
            Grab = false;
            _held = null;
        }
        else if (_look != null)
        {
            InventDoorKeys _key = _look.GetComponent<InventDoorKeys>();
            if (_look.tag == "KeyNight")//деталь
            {
                AllScore._leveldetaleGet++;
                Destroy(_look);
            }
            else if (_key != null)//ключ
            {
                InventDoorKeys.keys[_key._keyNamber] = true;
                Destroy(_look);
            }
            else//взять предмет
            {
                _held = _look;
                Grab = true;
            }
            _look = null;
        }
    }
}
