// Jobs of the levels and what is in them (JOBS.md 9-11, 16-22, 24, 25), and the rules they rest on:
// the door's messages, the teleporting door, the spawner, the resets and the chime.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Sorting by z and then by x makes the result independent of object order. Keys at z 20 and z
    /// 5 come back as (0,1.2,5) then (0,1.2,20), the order the spawner test expects.
    /// </summary>
    static Vector3[] Tagged(string tag) => Engine.Objects.Where(g => g.tag == tag).Select(g => g.transform.position).OrderBy(v => v.z).ThenBy(v => v.x).ToArray();
    /// <summary>
    /// This reads the object's own flag, so the result is true even when a parent is inactive.
    /// </summary>
    static bool Active(string name) => Play.Obj(name).activeSelf;

    [Fact]
    public void HudShowsTheClockDetailsHourAndLives()
    {
        var p = new Play(1);
        var screen = p.Show();
        // At the start the first field of the timer reads 59, no details or keys are taken, and
        // the hour shows 1 of 2.
        Assert.Matches("Timer_Text \"59:[0-9]{2}\", KeyRecd_Text \"0/2\", HourText \"<color=orange>1</color>/<color=orange>2</color>\"", screen);
        Assert.Contains("canvas Helth: HelthText \"3\", [Life1], [Life2], [Life3]\n", screen);
        p.Do("wait 1");
        // After one second of waiting, the first field drops from 59 to 58.
        Assert.Matches("Timer_Text \"58:[0-9]{2}\"", p.Show());
        // Walking back for 1.4 s costs one life: the count falls from 3 to 2 and Life3 turns into
        // Grey3.
        p.Walk("S", 1.4f);
        Assert.Contains("canvas Helth: HelthText \"2\", [Life1], [Life2], [Grey3]\n", p.Show());
    }

    [Fact]
    public void NextLevelLoadsAndSavesAndFinishingTheLastLevelEndsTheGame()
    {
        var p = new Play(1);
        p.Turn(-90);
        // Turning left and walking 2.5 s reaches the exit. 0.4 s later level 2 is loaded and the
        // save records level 2.
        p.Walk("W", 2.5f);
        p.Do("wait 0.4");
        Assert.Contains("scene Level_2 (2)", p.Show());
        Assert.Contains("\"s_levelName\":2", p.Save);
        p.Walk("W", 0.2f);
        // On level 2, which is the last level, the same step and F press first fade to dark. After
        // 1.1 s more the end canvas shows, and the scene stays Level_2.
        p.Do("tap F", "wait 1");
        Assert.Contains("fade dark", p.Show());
        p.Do("wait 1.1");
        var screen = p.Show();
        Assert.Contains("scene Level_2 (2)", screen);
        Assert.Contains("canvas GAME_END: GameEndText \"END OF THE GAME!\"", screen);

        // A fresh run on level 1 takes another route, with two F presses and a step back. The
        // scene must still be Level_1 one second later.
        var crate = new Play(1);
        crate.Turn(45);
        crate.Do("wait 0.1", "tap F");
        crate.Turn(-135);
        crate.Walk("W", 1.9f);
        crate.Do("tap F");
        crate.Walk("S", 1);
        crate.Do("wait 1");
        Assert.Contains("scene Level_1 (1)", crate.Show());
    }

    [Fact]
    public void TimeOverRestartsTheLevel()
    {
        var p = new Play(1);
        p.Walk("W", 0.6f);
        // After the pickup at 0.6 s the counter shows 1/2, and it still does 58 s later.
        p.Do("tap F", "wait 58");
        Assert.Contains("KeyRecd_Text \"1/2\"", p.Show());
        // Two seconds later the time runs out. The timer is back at 59, the counter at 0/2, the
        // player at the origin, and both KeyNight keys are in place again.
        p.Do("wait 2");
        var screen = p.Show();
        Assert.Matches("Timer_Text \"59:[0-9]{2}\", KeyRecd_Text \"0/2\"", screen);
        Play.Near(Vector3.zero, Play.Player);
        Assert.Equal(2, Tagged("KeyNight").Length);
    }

    [Fact]
    public void DoorOpensWithTheKeyAndEnoughDetails()
    {
        var p = new Play(1);
        // F is tapped at 0.6 s and again at about 1.7 s (0.6 + 1.1) while W is held. By the theory
        // below, those two pickups supply both the missing detail and the missing key, so the door
        // goes inactive and the player passes z 14.
        p.Do("press W", "wait 0.6", "tap F", "wait 1.1", "tap F", "wait 2", "release W", "wait 1.6");
        Assert.StartsWith("Door inactive", p.Show("Door"));
        Assert.True(Play.Player.z > 14);
    }

    [Theory]
    [InlineData(0, "InfDetalText \"0/1\", InfKeyText \"Need A Key!\", [InfDetal_Imaj]")]
    [InlineData(0.6f, "InfKeyText \"Need A Key!\"\n")]
    [InlineData(1.7f, "InfDetalText \"0/1\", [InfDetal_Imaj]\n")]
    public void LockedDoorSaysWhatIsMissing(float takeAt, string says)
    {
        var p = new Play(1);
        p.Walk("W", takeAt);
        p.Do("tap F");
        // The two walks add up to 3.5 s in every case, so the player always ends at the locked
        // door.
        p.Walk("W", 3.5f - takeAt);
        Assert.Contains("canvas INFoCanvas: " + says, p.Show());
        // The door holds the player below z 14, and stepping back 0.5 s hides the info canvas.
        Assert.True(Play.Player.z < 14);
        p.Walk("S", 0.5f);
        Assert.DoesNotContain("INFoCanvas", p.Show());
    }

    [Fact]
    public void TeleportingDoorSavesOnTheTowerWhereAFallKills()
    {
        var p = new Play(2);
        p.Turn(-90);
        // This route repeats PortalMovesThePlayerToItsPoint to reach (-20,0,0), then turns back,
        // opens the door with F and walks through.
        p.Walk("W", 1.2f);
        p.Do("wait 0.4");
        p.Turn(90);
        p.Walk("W", 0.6f);
        p.Do("tap F");
        p.Walk("W", 1);
        p.Do("wait 0.5");
        // The door puts the player at (-20,6,20) and saves that position.
        Play.Near(new Vector3(-20, 6, 20), Play.Player);
        Assert.Contains("\"PlPosX\":-20,\"PlPosY\":6,\"PlPosZ\":20", p.Save);
        // A jump on the tower costs no life. Walking off for 1 s costs one, and 2 s later the
        // player is back at the saved point.
        p.Do("tap Space", "wait 1");
        Assert.Contains("health 3", p.Show());
        p.Walk("W", 1);
        p.Do("wait 1");
        Assert.Contains("health 2", p.Show());
        p.Do("wait 2");
        Play.Near(new Vector3(-20, 6, 20), Play.Player);
    }

    [Fact]
    public void PortalMovesThePlayerToItsPoint()
    {
        var p = new Play(2);
        p.Turn(-90);
        p.Walk("W", 1.2f);
        // The portal's sound is already playing on arrival, and 0.4 s later the player is at the
        // portal's point.
        Assert.Contains("Portal:portal", p.Show());
        p.Do("wait 0.4");
        Play.Near(new Vector3(-20, 0, 0), Play.Player);
    }

    [Fact]
    public void TriggerZonesSwitchObjectsRaiseEventsAndOpenHoles()
    {
        var p = new Play(2);
        // Each walk ends in the next zone along the path. The check after it shows what that zone
        // switched on or off.
        p.Turn(90);
        p.Walk("W", 1.1f);
        Assert.True(Active("LampA") && !Active("WallA"));
        p.Walk("W", 0.8f);
        Assert.True(Active("SignB") && !Active("BarrierB"));
        p.Walk("W", 0.6f);
        Assert.True(Active("LightC"));
        p.Walk("W", 0.7f);
        Assert.True(!Active("LightC") && Active("ZoneOn") && !Active("ZoneOff"));
        p.Walk("W", 1.1f);
        Assert.True(Active("TimerOn") && !Active("TimerOff"));
        var screen = p.Show();
        Assert.Contains("PredmetText \"get into the house.\", HelpText \"Move  -", screen);
        // Null here means ZoneReaction has been destroyed, since a destroyed object compares equal
        // to null.
        Assert.Null(Play.Obj("ZoneReaction"));
        p.Walk("W", 2.5f);
        // The last walk drops the player through a hole, below 0 beyond x 22.5. 6.5 s later one
        // life is lost and KostilLamp is on.
        Assert.True(Play.Player.x > 22.5f && Play.Player.y < 0);
        p.Do("wait 6.5");
        Assert.Contains("health 2", p.Show());
        Assert.True(Active("KostilLamp"));
    }

    [Fact]
    public void ScaresShowImagesPlayScreamsAndGo()
    {
        var p = new Play(2);
        // Each step south reaches the next scare. The first shows an image and a scream, and the
        // next hides the image again.
        p.Walk("S", 0.9f);
        var screen = p.Show();
        Assert.Contains("[ScareImage]", screen);
        Assert.Contains("Scrim01:scream", screen);
        p.Walk("S", 0.8f);
        screen = p.Show();
        Assert.DoesNotContain("[ScareImage]", screen);
        Assert.Matches("ScrimMP:krik_[12]", screen);
        p.Walk("S", 0.8f);
        Assert.Contains("ScrimMP2V:whisper", p.Show());
        p.Walk("S", 0.7f);
        Assert.Contains("Animator on RUN=1", p.Show("Monster"));
        p.Do("wait 1.5");
        Assert.Contains("[ScareImage2]", p.Show());
        // 1.5 s after the monster starts running, the second image shows and the first scare's
        // objects are gone. 2 s later the whisper's object and the second image are gone too.
        Assert.True(Play.Obj("ScrimMP") == null && Play.Obj("Monster") == null && Play.Obj("ScrimMonst") == null);
        p.Do("wait 2");
        Assert.Null(Play.Obj("ScrimMP2V"));
        Assert.DoesNotContain("[ScareImage2]", p.Show());
    }

    [Fact]
    public void CannonPatrolsAndFiresAndTheSwayingLaserShowsItsBeamToTheWall()
    {
        var p = new Play(1);
        var cannon = Play.Obj("Puska").transform;
        var beam = Play.Obj("LaserBeam").transform;
        float start = cannon.position.x, highest = beam.position.y;
        int shown = 0;
        // 150 frames of 0.02 s cover 3 s.
        for (int frame = 0; frame < 150; frame++)
        {
            var laser = p.Show("LaserBeam");
            if (laser.Contains("LineRenderer on"))
            {
                shown++;
                // The beam is on in only 5 or 6 of those frames and always runs along z from -2 to
                // -19.75 at x -8.
                Assert.Matches(@"LineRenderer on \(-8.00, 1.[0-9]+, -2.00\) to \(-8.00, 1.[0-9]+, -19.75\)", laser);
            }
            // This keeps the highest height seen, capped at 9. With highest 1.0, a height of 1.2
            // gives 1.2, while 0.9 keeps 1.0.
            highest = Mathf.Clamp(beam.position.y, highest, 9);
            p.Do("wait 0.02");
        }
        Assert.InRange(shown, 5, 6);
        Assert.True(highest > 1.1f);
        // The cannon moved toward +x during those 3 s and back toward -x in the next second, and
        // it has left at least three bullet clones.
        Assert.True(cannon.position.x > start);
        float turned = cannon.position.x;
        p.Do("wait 1");
        Assert.True(cannon.position.x < turned);
        Assert.True(Engine.Objects.Count(g => g.name == "Bullet(Clone)") >= 3);
    }

    [Fact]
    public void CutsceneTakesControlAndGivesItBack()
    {
        var p = new Play(2);
        p.Turn(45);
        // Walking into the cutscene zone turns off the player's controller and camera and turns on
        // the cinema camera.
        p.Walk("W", 1);
        var player = p.Show("Player");
        Assert.Contains("FPSCharControlerPlayer off", player);
        Assert.Contains("CameraFPS off", player);
        Assert.Contains("Camera on", p.Show("CinemaCamera"));
        p.Do("wait 3.5");
        Assert.Contains("CutsceneText \"get into the house.\"", p.Show());
        // The text appears 3.5 s in and is gone 4 s later, when control and the player's camera
        // come back.
        p.Do("wait 4");
        Assert.DoesNotContain("CutsceneText", p.Show());
        Assert.Contains("FPSCharControlerPlayer on", p.Show("Player"));
        Assert.Contains("Camera off", p.Show("CinemaCamera"));
    }

    [Fact]
    public void ClockChimesTheHourAndTheDangerMusicStopsOnTheWayToTheMenu()
    {
        var p = new Play(2);
        p.Do("wait 4");
        // The source keeps finished entries until Play or Stop is called, so this count also
        // includes chimes that have ended.
        Assert.Equal(2, Play.Get<AudioSource>("Music").sounds.Count(s => s.clip.name == "clock_chime"));
        Assert.Contains("Music:danger_music", p.Show());
        // Clicking back to the menu must swap the danger music for the calm music, with nothing
        // named danger left on screen.
        p.Do("click All MENU BackMainMenu");
        var screen = p.Show();
        Assert.Contains("Music:calm_music", screen);
        Assert.DoesNotContain("danger", screen);
    }

    [Fact]
    public void SmallPartsLookSleepQueueAndCount()
    {
        var p = new Play(2);
        // The portrait faces yaw 315, the body is set to sleep, the water's material is queued at
        // 2100, and the score text reads score0.
        Assert.Contains("facing (4.04, 315.00, 0.00)", p.Show("Portrait"));
        Assert.Contains("slip=True", p.Show("BrotherBody"));
        Assert.Contains("queues 2100", p.Show("Water"));
        Assert.Contains("ProbText \"score0\"", p.Show());
    }

    [Fact]
    public void SpawnersPlaceTheirPrefabsWhenALevelStarts()
    {
        new Play(1);
        // Level 1 starts with two KeyNight keys, one room key and one enemy at the spawn points
        // shown.
        Assert.Equal(new[] { new Vector3(0, 1.2f, 5), new Vector3(0, 1.2f, 20) }, Tagged("KeyNight"));
        Assert.Equal(new[] { new Vector3(0, 1.2f, 9) }, Tagged("Key Room"));
        Assert.Equal(new[] { new Vector3(10, 0, 0) }, Tagged("Enemy"));
        new Play(2);
        var points = Tagged("Scrim_Point");
        var scares = Tagged("ScrimerO");
        Assert.Equal(2, scares.Length);
        // On level 2, each of the two scares stands on one of the Scrim_Point positions.
        Assert.All(scares, s => Assert.Contains(s, points));
    }

    [Fact]
    public void EnemySpawnerSpawnsOnceUntilItsPointIsCleared()
    {
        new Play(1);
        var spawner = Play.Get<EnemySpoun>("EnemySpouner");
        // Level start has already spawned the enemy, so this call adds none and one remains.
        spawner.SpounEnemy();
        Assert.Single(Tagged("Enemy"));
        // Clearing _HendPoint lets the next call spawn a second enemy.
        spawner._HendPoint = false;
        spawner.SpounEnemy();
        Assert.Equal(2, Tagged("Enemy").Length);
    }

    [Fact]
    public void ResetsStartALevelOrAWholeGame()
    {
        new Play(1);
        AllScore.CurentPlayerHelth = 1;
        AllScore._leveldetaleGet = 2;
        InventDoorKeys.keys[1] = true;
        // The level reset keeps health at 1 but clears the details and the keys.
        AllScore.LevelResset();
        Assert.Equal((1, 0, false), (AllScore.CurentPlayerHelth, AllScore._leveldetaleGet, InventDoorKeys.keys[1]));
        AllScore._leveldetaleGet = 2;
        InventDoorKeys.keys[1] = true;
        // The full reset also restores health to 3.
        AllScore.AllResset();
        Assert.Equal((3, 0, false), (AllScore.CurentPlayerHelth, AllScore._leveldetaleGet, InventDoorKeys.keys[1]));
    }
}
