using UnityEngine;

/// <summary>
/// Sits on a key object and says which key it is. The static keys hold what the player carries;
/// the index is a door's _keyNamber.
/// </summary>
public class InventDoorKeys : MonoBehaviour
{
    public static bool[] keys = new bool[10];//ключи игрока
    public int _keyNamber;//номер ключа
}
