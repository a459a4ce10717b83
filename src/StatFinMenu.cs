using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On start, shows the cursor and turns on the assigned end menu if one is set.
/// </summary>
public class StatFinMenu : MonoBehaviour
{
    public GameObject _endMenu;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        SActive();
    }

    void SActive()
    {
        if (_endMenu != null)
        {
            _endMenu.SetActive(true);
        }
    }
}
