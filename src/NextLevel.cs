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
    /// Any collider starts the level change, not just the player, and every entry schedules one
    /// more call.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Invoke("NL",0.5f);

    }
    void NL()
    {
        _glavMenu.NextLevel();
    }
}
