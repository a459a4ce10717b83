/*
 * Fills the English table of forty interface strings in Awake; Leng_select points
 * _langQestTextInfo at this static array when code 2 is chosen. Indexes line up with TextRU, so a
 * component's texNomber selects the same meaning in either language. Entries 33..39 are never set
 * and stay null, which the text components print as empty.
 */
using UnityEngine;

public class TextUS : MonoBehaviour
{
    /// <summary>
    /// Static and created once, so the array Leng_select references is the one filled here,
    /// whichever Awake runs first.
    /// </summary>
    public static string[] RemText = new string[40];

    private void Awake()
    {
        // The chained assignment gives indexes 0 and 1 the same text, while TextRU leaves index 0
        // empty.
        RemText[0] = RemText[1] = "GAME  OVER";
        RemText[2] = "Level  Restart";
        RemText[3] = "New Game";
        RemText[4] = "Download the Game";
        RemText[5] = "Help / Settings";
        RemText[6] = "Back in the Game";
        RemText[7] = "Quit the Game";
        RemText[8] = "Main  Menu";
        RemText[9] = "Mouse Sensitivity";
        // The verbatim literal keeps the line breaks, and the grey color tags are rendered by the
        // UI Text.
        RemText[10] = @"Move  -  <color=grey> W.S.D.A. </color>
 Jump  -  <color=grey> space </color>
 Take / Put objects  -  <color=grey> F </color> 
 The interaction with the object  -  <color=grey> E </color>
 Flashlight  -  <color=grey> L / Right Mouse Button </color>";
        RemText[11] = "Close";
        RemText[12] = "HELP / SETTINGS";
        RemText[13] =  "Inverse Mouse";
        RemText[14] = "SALVATION FROM DREAMS";
        RemText[15] = @"The evil sorcerer Watchmaker put to sleep your little brother and broke the clock so they couldn't go. 
 Now a dream for your younger brother will last forever.  
 
 To awaken the brother you need to find all parts to repair the clock.
 Only then will the spell of the watchmaker will subside and your brother will Wake up. 
 Avoid the watchmaker's helpers,  they will hunt you to stoped.";
        RemText[16] = "CONTINUE > > ";
        RemText[17] = "Crouch";
        RemText[18] = "Need A Key!";
        RemText[19] = "Game Saved";
        RemText[20] = "Language:";
        RemText[21] = "You Have Lost Details";
        RemText[22] = "Time is over";
        RemText[23] = @"the parts are assembled and the watches are repaired.
 But... ";
        RemText[24] = "get into the house.";
        RemText[25] = "To be continued...";
        RemText[26] = "YOU LOSE!";
        RemText[27] = "END OF THE GAME!";
        // Index 28 repeats the wording of index 2 with a leading space.
        RemText[28] = " Level Restart";
        RemText[29] = "Camera sensitivity";
        RemText[30] = " -  Jump";
        RemText[31] = " -  Run";
        RemText[32] = "Continue the Game";

    }
}
