using UnityEngine;

/// <summary>
/// Values shared by every scene: lives, details, keys, the level, the clock hour and the options.
/// SaveLoad moves them to and from the save file.
/// </summary>
public static class AllScore
{
    public static float _moseSpeed;//скорость мыши
    public static int _hourLevel;//час уровня
    public static int CurentPlayerHelth = 3;//жизни игрока
    public static int _LevelIndex;//сохраненный уровень, 0 - нет сохранения
    public static int LangSel;//язык: 0 не выбран, 1 русский, 2 английский
    public static int _tmtLevel;//страница инструкций
    public static bool _moseInvers;//инверсия мыши
    public static bool _сrouCtr;//присесть на C, иначе на Left Control
    public static int Fanaric = 1;//есть фонарик
    public static int _leveldetaleGet;//собрано деталей на уровне
    public static int _detalSave;//детали на точке сохранения
    public static bool[] KeySave;//ключи на точке сохранения
    public static Vector3 _playerSavesPosition;//точка возрождения

    /// <summary>
    /// новая игра: три жизни, без деталей и ключей
    /// </summary>
    public static void AllResset()
    {
        CurentPlayerHelth = 3;
        LevelResset();
    }

    /// <summary>
    /// новый уровень: детали не собраны, ключей нет
    /// </summary>
    public static void LevelResset()
    {
        _leveldetaleGet = 0;
        InventDoorKeys.keys = new bool[InventDoorKeys.keys.Length];
    }
}
