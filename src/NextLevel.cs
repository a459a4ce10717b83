using UnityEngine;

public class NextLevel : MonoBehaviour
{
    private MenuGlav _glavMenu;

    // Start is called before the first frame update
    void Start()
    {
        _glavMenu = GameObject.Find("All MENU").GetComponent<MenuGlav>();
    }

    /// <summary>
    /// Only the player starts the level change.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Invoke("NL",0.5f);
        }

    }
    void NL()
    {
        _glavMenu.NextLevel();
    }
}
