// Jobs of the menus, settings and saves (JOBS.md 1-6, 23), and the rules they rest on.
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Each stage of the new-game path is checked in turn: the menu, the dark fade, the story
    /// canvas and then level one, which is reached from the canvas's ContinNewGame button.
    /// </summary>
    [Fact]
    public void NewGameShowsTheStoryAndContinueOpensLevelOne()
    {
        var p = new Play();
        Assert.Contains("canvas START_MENU: Title \"SALVATION FROM DREAMS\", NewGameButton \"New Game\"", p.Show());
        // Stopping after 1 s catches the transition mid-way, while the screen is still dark; the
        // further 1.1 s lets the story canvas appear.
        p.Do("click All MENU StartNEWGame", "wait 1");
        Assert.Contains("fade dark", p.Show());
        p.Do("wait 1.1");
        Assert.Contains("canvas ZADANIE_Canvas: StoryTitle", p.Show());
        // The 2.2 s wait covers loading Level_1. The screen must then hold the timer, 3 lives and
        // no story canvas.
        p.Do("click All MENU ContinNewGame", "wait 2.2");
        var screen = p.Show();
        Assert.Contains("scene Level_1 (1)", screen);
        Assert.Contains("canvas QEST_TEXT: Timer_Text", screen);
        Assert.Contains("canvas Helth: HelthText \"3\"", screen);
        Assert.DoesNotContain("ZADANIE_Canvas", screen);
        // A second Play resets the static fields and uses a new temporary folder, so it shares
        // nothing with p. Clicking StartNEWGame on START_MENU reaches Level_1 within 0.02 s,
        // without the story.
        var quick = new Play();
        quick.Do("click START_MENU StartNEWGame", "wait 0.02");
        Assert.Contains("scene Level_1 (1)", quick.Show());
    }

    [Fact]
    public void LevelStartAndQuittingInALevelWriteTheSave()
    {
        // Entering a level writes save.sv straight away, so the level number and 3 lives can be
        // read before any input.
        var p = new Play(1);
        Assert.Contains("\"s_levelName\":1", p.Save);
        Assert.Contains("\"_curPlayer_hells\":3", p.Save);
        // Walking back for 1.4 s reaches a hazard that costs a life. The 2.2 s wait lets the
        // respawn finish before ExitGame writes the save with 2 lives.
        p.Walk("S", 1.4f);
        p.Do("wait 2.2", "click All MENU ExitGame");
        Assert.Contains("\"_curPlayer_hells\":2", p.Save);
    }

    [Fact]
    public void LoadGameRestoresLevelLanguageMouseAndLives()
    {
        var p = new Play(1);
        // Sets the options the later load must bring back: Russian, then inverted mouse from the
        // help canvas reached through the pause menu.
        p.Do("click All MENU RuSel", "tap Escape", "click All MENU HelpMenus", "set ToggleMouseInvert 1", "tap Escape");
        p.Walk("S", 1.4f);
        p.Do("wait 2.2", "click All MENU ExitGame");
        // Reusing p.Folder gives this Play the same save file while every static field is reset,
        // so whatever is restored can only come from the file.
        var again = new Play(folder: p.Folder);
        // At sensitivity 4, a mouse move of 10 gives 40 degrees. The positive pitch 40 shows the
        // inversion was restored, because uninverted upward movement gives negative pitch.
        again.Do("click All MENU LoadGame", "wait 2.2", "mouse 0 10", "tap Escape");
        var screen = again.Show();
        Assert.Contains("scene Level_1 (1)", screen);
        Assert.Contains("HelthText \"2\"", screen);
        Assert.Contains("pitch 40", screen);
        Assert.Contains("BackButton \"Вернуться в Игру\"", screen);
    }

    [Fact]
    public void LoadGameWithNothingSavedStaysInTheMenu()
    {
        // A new temporary folder holds no save.sv. LoadGame must therefore stay in scene 0, with
        // the menu shown and the fade cleared.
        var p = new Play();
        p.Do("click All MENU LoadGame", "wait 2.2");
        var screen = p.Show();
        Assert.Contains("scene Start_Menu_level (0)", screen);
        Assert.Contains("canvas START_MENU", screen);
        Assert.Contains("fade clear", screen);
    }

    [Fact]
    public void LanguageButtonsAndDropdownSwitchEveryText()
    {
        var p = new Play(1);
        Assert.Contains("\"Need A Key!\"", p.Show("SignText"));
        p.Do("click All MENU RuSel", "tap Escape");
        Assert.Contains("BackButton \"Вернуться в Игру\"", p.Show());
        Assert.Contains("\"Нужен Ключ!\"", p.Show("SignText"));
        p.Do("click All MENU USSel", "wait 0.02");
        Assert.Contains("BackButton \"Back in the Game\"", p.Show());
        // Dropdown index 1 selects Russian and 0 selects English, matching the RuSel and USSel
        // buttons.
        p.Do("set LangDropdown 1", "wait 0.02");
        Assert.Contains("BackButton \"Вернуться в Игру\"", p.Show());
        p.Do("set LangDropdown 0", "wait 0.02");
        Assert.Contains("BackButton \"Back in the Game\"", p.Show());
    }

    /// <summary>
    /// For each culture, the language it implies must be the dropdown's shown option, and the other
    /// language must not appear in the dropdown's output.
    /// </summary>
    [Theory]
    [InlineData("ru-RU", "0 English", "1 Русский", "Новая Игра")]
    [InlineData("en-GB", "1 Русский", "0 English", "New Game")]
    public void FirstRunFollowsTheSystemLanguageAndTheDropdownShowsIt(string culture, string other, string chosen, string newGame)
    {
        // A fresh folder means a first run. Here the passed culture, as CurrentUICulture, picks
        // the starting language.
        var p = new Play(culture: culture);
        Assert.Contains("NewGameButton \"" + newGame + "\"", p.Show());
        Assert.Contains("Dropdown on " + chosen, p.Show("LangDropdown"));
        Assert.DoesNotContain(other, p.Show("LangDropdown"));
    }

    [Fact]
    public void SettingsChangeLookSpeedInversionAndTheCrouchKey()
    {
        var p = new Play(1);
        p.Do("tap Escape", "click All MENU HelpMenus");
        Assert.Contains("canvas HELPconvas: HelpTitle \"HELP / SETTINGS\"", p.Show());
        // SliderMouse 2 halves the default sensitivity of 4, and ToggleCrouch 1 moves crouching
        // from LeftControl to C.
        p.Do("set SliderMouse 2", "set ToggleMouseInvert 1", "set ToggleCrouch 1", "click All MENU CloseHelpMenu", "tap Escape");
        Assert.DoesNotContain("HELPconvas", p.Show());
        // A mouse move of 10 on each axis at sensitivity 2 gives 20 degrees. The pitch is positive
        // because inversion is on.
        Assert.Contains("\"2.0\"", p.Show("MouseSpeedText"));
        p.Do("mouse 10 10");
        Assert.Contains("yaw 20 pitch 20", p.Show());
        p.Do("press LeftControl", "wait 0.1", "release LeftControl");
        // The trailing space keeps "height 2" from matching a longer number. Left Control must no
        // longer crouch, while C must.
        Assert.Contains("height 2 ", p.Show("Player"));
        p.Do("press C", "wait 0.1");
        Assert.Contains("height 0.7", p.Show("Player"));
    }

    [Fact]
    public void EscapePausesTimeSoundAndCursorAndResumes()
    {
        var p = new Play(1);
        p.Do("tap Escape", "wait 0.1");
        var screen = p.Show();
        Assert.Contains("canvas PAUSE_Convas: BackButton", screen);
        Assert.Contains("cursor visible, None", screen);
        Assert.Contains("pause on, time scale 0", screen);
        Assert.Contains("SoundEffectVoll -80, MusikVol -80", screen);
        Assert.DoesNotContain("laser_hum", screen);
        // The timer text read before and after a 1 s wait must match, which shows that time scale
        // 0 freezes it.
        var timer = Play.Get<UnityEngine.UI.Text>("Timer_Text").text;
        p.Do("wait 1");
        Assert.Equal(timer, Play.Get<UnityEngine.UI.Text>("Timer_Text").text);
        p.Do("tap Escape", "wait 0.1");
        screen = p.Show();
        Assert.DoesNotContain("PAUSE_Convas", screen);
        Assert.Contains("cursor hidden, Locked", screen);
        Assert.Contains("pause off, time scale 1", screen);
        Assert.Contains("SoundEffectVoll 0, MusikVol 0", screen);
        Assert.Contains("LaserBeam:laser_hum", screen);
    }

    [Fact]
    public void PauseButtonOnTouchKeepsTheCursorShown()
    {
        // On the touch layout, pausing and resuming come from the PauseoOnOff button. After
        // resuming, the cursor stays visible instead of being locked as after Escape.
        var p = new Play(1, touch: true);
        p.Do("click All MENU PauseoOnOff", "wait 0.1");
        Assert.Contains("pause on, time scale 0", p.Show());
        p.Do("click All MENU PauseoOnOff", "wait 0.1");
        var screen = p.Show();
        Assert.Contains("pause off, time scale 1", screen);
        Assert.Contains("cursor visible, None", screen);
    }

    [Fact]
    public void EndZoneShowsTheEndMenuWhichLeadsToTheMenuWhereQuitSavesNothing()
    {
        var p = new Play(2);
        // Turn(-45) sends a mouse move of -11.25; the 1 s walk forward then enters the end zone of
        // level 2.
        p.Turn(-45);
        p.Walk("W", 1);
        p.Do("wait 0.1");
        var screen = p.Show();
        Assert.Contains("canvas END_MENU: EndText \"To be continued...\"", screen);
        Assert.Contains("cursor visible", screen);
        Assert.Contains("PlayableDirector on playing", p.Show("END"));
        p.Do("click END StepMenu", "wait 0.02");
        Assert.Contains("scene Start_Menu_level (0)", p.Show());
        // save.sv is deleted before quitting from the menu, so the last assertion shows that
        // ExitGame there writes no new save.
        File.Delete(Path.Combine(p.Folder, "saves", "save.sv"));
        bool quit = false;
        // The handler is attached only around the click and removed straight after, so no later
        // Play sees a leftover subscriber.
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        p.Do("click All MENU ExitGame");
        Application.quitting -= quitting;
        Assert.True(quit);
        Assert.False(File.Exists(Path.Combine(p.Folder, "saves", "save.sv")));
    }
}
