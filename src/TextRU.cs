/*
 * Fills the Russian table of forty interface strings in Awake; Leng_select points
 * _langQestTextInfo at this static array when code 1 is chosen. Indexes match TextUS entry for
 * entry, for example 10 is the controls help and 15 the story text. Entries 33..39 are never set
 * and stay null, which the text components print as empty, since concatenating null with a string
 * gives an empty result.
 */
using UnityEngine;

public class TextRU : MonoBehaviour
{

    /// <summary>
    /// Static and created once, so the reference Leng_select holds stays valid while Awake
    /// overwrites the entries in place.
    /// </summary>
    public static string[] RemText = new string[40];

    private void Awake()
    {
        // Index 0 is deliberately empty in this table.
        RemText[0] = string.Empty;
        RemText[1] = "Игра Окончена.";
        RemText[2] = "Загрузить сохранение";
        RemText[3] = "Новая Игра";
        RemText[4] = "Загрузить игру";
        RemText[5] = "Помощь / Настройки";
        RemText[6] = "Вернуться в Игру";
        RemText[7] = "Выйти из Игры";
        RemText[8] = "Главное Меню";
        RemText[9] = "Чувствительность - Камеры";
        // The verbatim literal keeps the line breaks, and the color tags are rendered as rich text
        // by the UI Text.
        RemText[10] = @"Передвижение  -  <color=grey> W.S.D.A. </color>
 Прыжок  -  <color=grey> Пробел </color>
 Поднять / Опустить предмет  -  <color=grey> F </color> 
 Взаимодействие с объектом  -  <color=grey> E </color>
 Фонарик  -  <color=grey> L / ПКМ </color> ";
        RemText[11] = "Закрыть";
        RemText[12] = "ПОМОШЬ / НАСТРОЙКИ";
        RemText[13] = "Инверсия Мышь";
        RemText[14] = "СПАСЕНИЕ ОТ ГРЕЗ";
        // Several lines in one entry; its leading spaces and blank lines show up as written.
        RemText[15] = @"Злой колдун Часовщик усыпил вашего младшего брата и сломал часы чтобы они не могли идти. 
 Теперь сон вашего брата будет длиться вечность.  
 
 Чтобы его пробудить вам необходимо найти все детали и починить часы. 
 Только тогда чары часовщика  спадут и ваш брат проснется. 
 
 Избегайте помощников часовщика, они будут охотиться за вами, чтобы помешать.";
        RemText[16] = "ПРОДОЛЖИТЬ > >";
        RemText[17] = "Присесть";
        RemText[18] = "Нужен Ключ!";
        RemText[19] = "Сохранение Игры";
        RemText[20] = "Язык:";
        RemText[21] = "Вы Потеряли Детали";
        RemText[22] = "Время Вышло";
        RemText[23] = @"детали собраны и часы починены.
 Но... ";
        RemText[24] = "проберитесь  в  дом";
        RemText[25] = "Продолжение Следует...";
        RemText[26] = "ВЫ ПРОИГРАЛИ!";
        RemText[27] = "КОНЕЦ ИГРЫ!";
        RemText[28] = "Перезагрузить уровень.";
        RemText[29] = "Чувствительность камеры.";
        RemText[30] ="-  Прыжок";
        RemText[31] = "-  Бег";
        RemText[32] = "Продолжить Игру";


    }
}
