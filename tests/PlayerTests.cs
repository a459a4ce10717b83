// Jobs of the player (JOBS.md 7, 8, 12-15), and the rules they rest on: crouching under a ceiling,
// the hazards and the fall.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void KeysWalkRunJumpCrouchAndTheMouseLooksWithinLimits()
    {
        var p = new Play(1);
        // A step sound from the Player must be heard within 0.2 s of walking.
        p.Do("press D", "wait 0.2");
        Assert.Contains("Player:step_", p.Show());
        p.Do("wait 0.3", "release D", "wait 0.1");
        // The position is compared to one decimal place, after 0.5 s held and 0.1 s after release.
        Assert.Equal(2, Play.Player.x, 1);
        p.Do("press LeftShift");
        p.Walk("S", 0.5f);
        p.Do("release LeftShift");
        // With Left Shift held, 0.5 s backwards must end with z between -3.6 and -3.3.
        Assert.InRange(Play.Player.z, -3.6f, -3.3f);
        p.Do("tap Space", "wait 0.3");
        Assert.True(Play.Player.y > 1);
        p.Do("wait 1", "press LeftControl", "wait 0.1");
        Assert.Contains("height 0.7", p.Show("Player"));
        // A move of 100 at sensitivity 4 asks for 400 degrees. Pitch stops at -60 looking down and
        // at 75 looking up.
        p.Do("release LeftControl", "mouse 0 100");
        Assert.Contains("pitch -60", p.Show());
        p.Do("mouse 0 -100");
        Assert.Contains("pitch 75", p.Show());
    }

    [Fact]
    public void CrouchStaysDownUnderTheLowCeiling()
    {
        var p = new Play(1);
        // Turn(135) sends a mouse move of 33.75 and faces the low ceiling.
        p.Turn(135);
        // Left Control is released while still under the ceiling, so the 0.7 height must hold
        // until the 1.5 s walk clears it.
        p.Do("press LeftControl", "press W", "wait 1.5", "release LeftControl", "wait 0.3", "release W");
        Assert.Contains("height 0.7", p.Show("Player"));
        p.Walk("W", 1.5f);
        p.Do("wait 0.1");
        Assert.Contains("height 2 ", p.Show("Player"));
    }

    [Fact]
    public void TouchControlsMoveLookAndPressButtons()
    {
        var p = new Play(1, touch: true);
        Assert.Contains("canvas JOYSTICK_can", p.Show());
        // Holding the joystick forward for 0.5 s brings the player to a detail showing the
        // Hand_Take icon, which PushButonDrop then takes.
        p.Do("touch Fixed Joystick 0 100", "wait 0.5", "untouch Fixed Joystick");
        Assert.Contains("[Hand_Take]", p.Show());
        p.Do("click All MENU PushButonDrop", "wait 0.02");
        Assert.Contains("KeyRecd_Text \"1/2\"", p.Show());
        // A 180 drag on the touch field turns the view by 90 degrees.
        p.Do("touch TochFild 180 0", "wait 0.02", "untouch TochFild");
        Assert.Contains("yaw 90", p.Show());
        p.Do("click All MENU PushJump", "wait 0.3");
        Assert.True(Play.Player.y > 1);
        // The 1 s wait lands the second jump before Run, Sitdown and LightOn are pressed. The
        // button list and the red tint at 0.3 alpha show their states.
        p.Do("click All MENU PushJump", "wait 1", "click All MENU RunGG", "click All MENU Sitdown", "click All MENU LightOn", "wait 0.1");
        var screen = p.Show();
        Assert.Contains("[Crouch], [Jump], [LightOff], [Run]", screen);
        Assert.Contains("height 0.7", p.Show("Player"));
        Assert.Contains("RGBA(1.0, 0.0, 0.0, 0.3)", p.Show("Run"));
        Assert.StartsWith("Flashlight inactive", p.Show("Flashlight"));
        // Pressed must follow the touch: true while held, false once released.
        p.Do("touch ActionButton 0 0");
        Assert.True(Play.Get<FixedButton>("ActionButton").Pressed);
        p.Do("untouch ActionButton");
        Assert.False(Play.Get<FixedButton>("ActionButton").Pressed);
    }

    [Fact]
    public void DeathTakesALifeAndRespawnsThePlayerAndTheEnemies()
    {
        var p = new Play(1);
        // The enemy is captured before the death. After the respawn, the captured reference
        // compares equal to null while exactly one newly spawned enemy exists.
        var enemy = Engine.Objects.Single(g => g.tag == "Enemy");
        p.Walk("S", 1.4f);
        var screen = p.Show();
        Assert.Contains("health 2", screen);
        Assert.Contains("fade dark", screen);
        Assert.Contains("Player:player_death", screen);
        // The AD_Manager death counter must read 1 right after the first death.
        Assert.Equal(1, Play.Get<AD_Manager>("AD_Manager")._deaths);
        p.Do("wait 1.7");
        Assert.True(enemy == null);
        p.Do("wait 0.6");
        Assert.Contains("fade clear", p.Show());
        Play.Near(Vector3.zero, Play.Player);
        Assert.Single(Engine.Objects, g => g.tag == "Enemy");
    }

    /// <summary>
    /// Each row gives the level, turn, walk and wait. The name lists lasers, cannons and six
    /// seconds in the air as causes, and each row must cost exactly one life, leaving health 2.
    /// </summary>
    [Theory]
    [InlineData(1, -135, 3f, 0.1f)]
    [InlineData(1, -45, 2.1f, 5f)]
    [InlineData(2, 90, 8f, 6.5f)]
    public void LaserCannonAndSixSecondsInTheAirKill(int level, float turn, float walk, float stay)
    {
        var p = new Play(level);
        p.Turn(turn);
        p.Walk("W", walk);
        p.Do("wait " + stay.ToString(CultureInfo.InvariantCulture));
        Assert.Contains("health 2", p.Show());
    }

    [Fact]
    public void LastLifeShowsGameOverWithRestartAndMainMenu()
    {
        var p = new Play(1);
        // The first round restarts after game over. The second round breaks out to check
        // BackMainMenu.
        for (int round = 0; round < 2; round++)
        {
            for (int life = 0; life < 3; life++)
            {
                p.Walk("S", 1.4f);
                // The 2.2 s wait after each fatal walk lets that death's respawn finish before the
                // next walk.
                p.Do("wait 2.2");
            }
            // The extra 1 s after the third death lets the game-over canvas, time scale 0 and calm
            // music all take effect.
            p.Do("wait 1");
            var screen = p.Show();
            Assert.Contains("canvas GAME_OVER: GameOverText \"YOU LOSE!\"", screen);
            Assert.Contains("time scale 0", screen);
            Assert.Contains("Music:calm_music", screen);
            if (round == 1) break;
            p.Do("click All MENU MRestGame", "wait 2.1");
            screen = p.Show();
            Assert.Contains("scene Level_1 (1)", screen);
            Assert.Contains("health 3", screen);
            Assert.DoesNotContain("GAME_OVER", screen);
        }
        p.Do("click All MENU BackMainMenu", "wait 0.02");
        Assert.Contains("canvas START_MENU", p.Show());
    }

    [Fact]
    public void FlashlightTogglesAndRemovesALitEnemy()
    {
        var p = new Play(1);
        var enemy = Engine.Objects.Single(g => g.tag == "Enemy");
        // Mouse1 toggles the flashlight. The enemy must survive while the beam points away from
        // it.
        p.Do("tap Mouse1", "wait 0.1");
        Assert.StartsWith("Flashlight active", p.Show("Flashlight"));
        Assert.True(enemy != null);
        // Turning 90 degrees puts the enemy in the lit beam, and it must be gone within 0.02 s.
        p.Turn(90);
        p.Do("wait 0.02");
        Assert.True(enemy == null);
        p.Do("tap Mouse1");
        Assert.StartsWith("Flashlight inactive", p.Show("Flashlight"));
    }

    [Fact]
    public void TakeDetailsAndKeysAndCarryACrate()
    {
        var p = new Play(1);
        p.Walk("W", 0.6f);
        Assert.Contains("[F_Key]", p.Show());
        p.Do("tap F", "wait 0.02");
        Assert.Contains("KeyRecd_Text \"1/2\"", p.Show());
        p.Walk("W", 1.1f);
        p.Do("tap F");
        // The second F press fills slot 1 of the static key array and removes the Key Room object.
        Assert.True(InventDoorKeys.keys[1]);
        Assert.DoesNotContain(Engine.Objects, g => g.tag == "Key Room");

        // A fresh Play resets every static field and the scene, so the crate check starts with no
        // keys taken.
        var crate = new Play(1);
        crate.Turn(45);
        crate.Do("wait 0.1");
        Assert.Contains("[Hand_Active]", crate.Show());
        crate.Do("tap F");
        crate.Turn(-45);
        crate.Do("wait 0.02");
        // While the crate is carried, the Pricel crosshair is hidden and the crate stays at (0,
        // 1.6, 1.5) in front of the view.
        Assert.DoesNotContain("[Pricel]", crate.Show());
        Assert.Equal(new Vector3(0, 1.6f, 1.5f), Play.Obj("Crate").transform.position);
        // The second F press drops the crate. It must stay at the same spot after the player walks
        // away, and the crosshair must return.
        crate.Do("tap F");
        crate.Walk("S", 0.5f);
        Assert.Equal(new Vector3(0, 1.6f, 1.5f), Play.Obj("Crate").transform.position);
        Assert.Contains("[Pricel]", crate.Show());
    }
}
