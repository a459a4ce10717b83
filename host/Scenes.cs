// The host's scenes: what the engine would load from the game's scene files, built in code with the
// names, paths, tags and inspector values that the scripts look up. Art and sound are blank
// placeholders: named clips without data, images without pictures. The spawn point is the origin,
// facing +z; each level puts its stations along the eight directions around it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when the engine loads it; the private helpers create objects, and
/// Common plus one level method fill a scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// 2 is Unity's Ignore Raycast layer; 8 is the player's layer, which the laser's mask also
    /// uses.
    /// </summary>
    const int IgnoreRaycast = 2, PlayerLayer = 8;
    /// <summary>
    /// Set by Load and read by Common each time a scene is built.
    /// </summary>
    static bool touch;
    /// <summary>
    /// The HUD canvas of the scene built last; Level2 adds its labels to it.
    /// </summary>
    static Transform qest;
    /// <summary>
    /// The menu of the scene built last. The toggle callbacks read this field when they fire, not
    /// when they are made.
    /// </summary>
    static MenuGlav glav;

    /// <summary>Registers the build list, opens scene first and runs its first frame; touch builds the touch layout.</summary>
    public static void Load(bool touchLayout, int first = 0)
    {
        // Stored first, because the scene builders run later, when a scene loads, and read it
        // then.
        touch = touchLayout;
        Engine.Reset();
        // Registration order gives the build indices: menu 0, Level_1 1, Level_2 2. The menu scene
        // gets calm music and no level content.
        Engine.AddScene("Start_Menu_level", () => Common(false));
        Engine.AddScene("Level_1", Level1);
        Engine.AddScene("Level_2", Level2);
        Engine.LoadScene(first);
        // One tick, so the first frame's scripts have run before the first command is read.
        Engine.Tick(Commands.Frame);
    }

    static GameObject Go(string name, Transform parent, Vector3 position, params Type[] types)
    {
        var g = new GameObject(name, types);
        // The parent is set before the position, and position is world space, so children are
        // given world coordinates: EnemyPoint and its spawner both sit at (10, 0, 0).
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }
    /// <summary>
    /// RectTransform is placed first in the list, ahead of the other types.
    /// </summary>
    static GameObject Ui(string name, Transform parent, params Type[] types) =>
        Go(name, parent, Vector3.zero, new[] { typeof(RectTransform) }.Concat(types).ToArray());
    static Text Label(string name, Transform parent, int textId = -1)
    {
        var g = Ui(name, parent, typeof(Text));
        // A textId of -1, the default, leaves the label with no TextId.
        if (textId >= 0) g.AddComponent<TextId>().texNomber = textId;
        return g.GetComponent<Text>();
    }
    static void Labels(Transform parent, params (string name, int textId)[] labels)
    {
        foreach (var (name, textId) in labels) Label(name, parent, textId);
    }
    static Image Picture(string name, Transform parent) => Ui(name, parent, typeof(Image)).GetComponent<Image>();
    static Transform Canvas(string name, Transform menu) => Ui(name, menu, typeof(Canvas)).transform;
    /// <summary>
    /// Mono, 1000 samples per second, so the length follows from seconds: 1.5 s gives 1500 samples
    /// and 600 s gives 600000.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    /// <summary>
    /// A solid box centred on position, unlike Zone, which stands its box on position.
    /// </summary>
    static GameObject Solid(string name, Vector3 position, Vector3 size)
    {
        var g = Go(name, null, position, typeof(BoxCollider));
        g.GetComponent<BoxCollider>().size = size;
        return g;
    }
    /// <summary>A trigger box standing on position; zones are kept out of raycasts.</summary>
    static GameObject Zone(string name, Vector3 position, Vector3 size, int layer, params Type[] types)
    {
        var g = Go(name, null, position, new[] { typeof(BoxCollider) }.Concat(types).ToArray());
        var box = g.GetComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        // Raising the centre by half the height makes the box stand on position: height 3 gives
        // centre 1.5, spanning 0 to 3.
        box.center = new Vector3(0, size.y / 2, 0);
        g.layer = layer;
        return g;
    }
    /// <summary>
    /// T is appended after the extra types, so an AudioSource passed in is added before the script;
    /// every such zone is on Ignore Raycast.
    /// </summary>
    static T Script<T>(string name, Vector3 position, Vector3 size, params Type[] more) where T : Component =>
        Zone(name, position, size, IgnoreRaycast, more.Append(typeof(T)).ToArray()).GetComponent<T>();
    /// <summary>Points tagged tag under a zone object, and the spawner that spreads prefab over them.</summary>
    static void Scatter<T>(string name, string tag, GameObject prefab, int amount, params Vector3[] points) where T : ScrimerSpoun
    {
        var zone = Go(name + "Zone", null, Vector3.zero);
        // Each point is a child of the zone, at a world position, with the shared tag.
        foreach (var p in points) Go(name + "Point", zone.transform, p).tag = tag;
        var s = Go(name + "Spouner", null, Vector3.zero).AddComponent<T>();
        // The spawner is given the tag and the zone's name ("DetalZone" for "Detal") rather than
        // references to them.
        s._tag = tag;
        s._ScemZonName = zone.name;
        s._ScremPref = prefab;
        s._amtScrim = amount;
    }
    static GameObject Prefab(string name, string tag, Vector3 size, int layer, params Type[] types)
    {
        var g = Zone(name, Vector3.zero, size, layer, types);
        g.tag = tag;
        // The object built at the origin is passed to Engine.Prefab, and Engine.Prefab's result is
        // what gets returned and stored in scripts.
        return Engine.Prefab(g);
    }
    /// <summary>
    /// Each call builds a new prefab.
    /// </summary>
    static GameObject Detal() => Prefab("Detal", "KeyNight", Vector3.one * 0.6f, 0);
    static GameObject Key(int number)
    {
        var key = Prefab("Key", "Key Room", Vector3.one * 0.6f, 0, typeof(InventDoorKeys));
        // The number must match the door's key number: 1 in Level_1, 2 in Level_2.
        key.GetComponent<InventDoorKeys>()._keyNamber = number;
        return key;
    }
    /// <summary>A locked door: a trigger and a solid leaf; with an exit it teleports and saves there.</summary>
    static void Door(string name, Vector3 position, int key, int details, Transform exit)
    {
        // The trigger is 4 by 3 by 3, standing on position, with an AudioSource added before the
        // script.
        var door = Script<ZonaDoorActivate>(name, position, new Vector3(4, 3, 3), typeof(AudioSource));
        // A second, non-trigger box, 0.4 thick and centred at 1.5 like the trigger, forms the leaf
        // inside the trigger.
        var leaf = door.gameObject.AddComponent<BoxCollider>();
        leaf.size = new Vector3(4, 3, 0.4f);
        leaf.center = new Vector3(0, 1.5f, 0);
        door._keyNamber = key;
        door._detalNeed = details;
        door._textIndex = 18;
        door._pClip = Clip("door_open", 1);
        door._ExitPortalPoint = exit;
        // With an exit, the door saves at it; without one, it is marked for destroying instead.
        // Level_1's door has none; Level_2's leads to the tower.
        door.saveExtPoint = exit != null;
        door._destroyOn = exit == null;
    }

    /// <summary>What every scene holds: the menus and HUD, music, save, terrain, the player and the cameras.</summary>
    static void Common(bool level)
    {
        Go("LANG", null, Vector3.zero, typeof(TextRU), typeof(TextUS), typeof(Leng_select));
        var menu = Go("All MENU", null, Vector3.zero).transform;

        // Kept in the static field so the level methods can add labels to this scene's HUD.
        qest = Canvas("QEST_TEXT", menu);
        Label("Timer_Text", qest);
        Label("KeyRecd_Text", qest);
        Label("QText", qest);
        Label("HourText", qest).gameObject.AddComponent<LevelScoreTime>();
        var hand = qest.gameObject.AddComponent<ActivHand>();
        hand._handActive = Picture("Hand_Active", qest).gameObject;
        hand._zamok = Picture("Zamok", qest).gameObject;
        hand._Pricel = Picture("Pricel", qest).gameObject;
        hand._FKey = Picture("F_Key", qest).gameObject;
        hand._zamokEL = Picture("ZamokEL", qest).gameObject;

        // Names such as MenuButton, HelpButton and QuitButton repeat across canvases, so a command
        // naming one reaches only one of them.
        Labels(Canvas("GAME_OVER", menu), ("GameOverText", 26), ("RestartButton", 28), ("MenuButton", 8));
        Labels(Canvas("GAME_END", menu), ("GameEndText", 27), ("MenuButton", 8));
        Labels(Canvas("PAUSE_Convas", menu), ("BackButton", 6), ("HelpButton", 5), ("MenuButton", 8), ("QuitButton", 7));

        var help = Canvas("HELPconvas", menu);
        Labels(help, ("HelpTitle", 12), ("HelpKeys", 10), ("MouseLabel", 9));
        Ui("SliderMouse", help, typeof(Slider), typeof(SlidMouse));
        Label("MouseSpeedText", help).gameObject.AddComponent<MoseSpeedText>();
        // The lambdas read glav when a toggle changes; by then it holds the MenuGlav added at the
        // end of this same Common.
        Switch("ToggleMouseInvert", help, 13, () => glav.MouseInvert());
        Switch("ToggleCrouch", help, 17, () => glav.CrouchCH());
        var lang = Ui("LangDropdown", help, typeof(Dropdown), typeof(DropDaunLengSell)).GetComponent<DropDaunLengSell>();
        // The dropdown reference and its change listener are both wired here.
        lang._dropd = lang.GetComponent<Dropdown>();
        lang._dropd.onValueChanged.AddListener(lang.DRmenuSell);
        Labels(help, ("LangLabel", 20), ("CloseButton", 11));

        // FadeImag is the exact name that Commands.Screen looks up for the fade state.
        Ui("FadeImag", Canvas("FADE_CONVAS", menu), typeof(RawImage), typeof(Animator), typeof(Fading));
        Labels(Canvas("ZADANIE_Canvas", menu), ("StoryTitle", 14), ("StoryText", 15), ("ContinueButton", 16));
        var helth = Canvas("Helth", menu);
        Label("HelthText", helth).gameObject.AddComponent<HelthText>();
        var lives = helth.gameObject.AddComponent<PlayerHealthImage>();
        lives.ImgLife1 = Picture("Life1", helth).gameObject;
        lives.ImgLife2 = Picture("Life2", helth).gameObject;
        lives.ImgLife3 = Picture("Life3", helth).gameObject;
        lives.GRpic1 = Picture("Grey1", helth).gameObject;
        lives.GRpic2 = Picture("Grey2", helth).gameObject;
        lives.GRpic3 = Picture("Grey3", helth).gameObject;
        var info = Canvas("INFoCanvas", menu);
        Label("InfDetalText", info);
        Label("InfKeyText", info);
        Picture("InfDetal_Imaj", info);

        var joy = Canvas("JOYSTICK_can", menu);
        Picture("Hand_Take", joy);
        Picture("Hand_off", joy);
        // Positions are screen pixels. Commands' touch uses them as the centre, so "touch Fixed
        // Joystick 0 50" presses at (150, 150) and drags to (150, 200).
        Ui("Fixed Joystick", joy, typeof(Image), typeof(FixedJoystick)).transform.position = new Vector3(150, 150, 0);
        Ui("TochFild", joy, typeof(Image), typeof(FixedTouchField)).transform.position = new Vector3(900, 300, 0);
        Ui("ActionButton", joy, typeof(Image), typeof(FixedButton));
        Labels(joy, ("JumpLabel", 30), ("RunLabel", 31), ("CrouchLabel", 17));
        var start = Canvas("START_MENU", menu);
        start.gameObject.AddComponent<Start_Menu>();
        Labels(start, ("Title", 14), ("NewGameButton", 3), ("LoadGameButton", 4), ("HelpButton", 5), ("QuitButton", 7));

        var music = Go("Music", Go("MUSIK_LEVEL", null, Vector3.zero).transform, Vector3.zero, typeof(AudioSource), typeof(ALLAudio));
        var audio = music.GetComponent<ALLAudio>();
        audio._dangerClip = Clip("danger_music", 600);
        audio._calmClip = Clip("calm_music", 600);
        audio._chimeClip = Clip("clock_chime", 1.5f);
        // The level flag picks both the danger flag and the starting clip; the menu scene gets the
        // calm clip.
        audio.audioDangeros = level;
        music.GetComponent<AudioSource>().clip = level ? audio._dangerClip : audio._calmClip;
        Go("INVENTAR", null, Vector3.zero, typeof(SaveLoad));
        Go("Terrain", null, Vector3.zero, typeof(TerrainCollider)).tag = "Terrain";
        Player();
        // The cinematic camera starts disabled, tagged cinmash.
        var cinema = Go("CinemaCamera", null, new Vector3(0, 6, -6), typeof(Camera));
        cinema.tag = "cinmash";
        cinema.GetComponent<Camera>().enabled = false;

        // Last, so that the fade and the player have started before the menu uses them.
        glav = menu.gameObject.AddComponent<MenuGlav>();
        // True unless the host was started with --touch.
        glav._androiOff = !touch;
        glav._cursorOff = true;
        // A fresh mixer, so that show has mixer values to print.
        glav._mastmixer = new AudioMixer();
        var buttons = menu.gameObject.AddComponent<JoystikMenu>();
        // The button images sit on the joystick canvas but are created after the menu script.
        buttons._boystay = Picture("Stay", joy);
        buttons._boycrouch = Picture("Crouch", joy);
        buttons._jumpButn = Picture("Jump", joy);
        buttons._lightOn = Picture("LightOn", joy);
        buttons._lightOFF = Picture("LightOff", joy);
        buttons._RunButton = Picture("Run", joy);
    }

    /// <summary>
    /// The label is named after the toggle plus "Label" and carries the given text id.
    /// </summary>
    static void Switch(string name, Transform parent, int textId, UnityAction changed)
    {
        Ui(name, parent, typeof(Toggle), typeof(ToggleSet)).GetComponent<Toggle>().onValueChanged.AddListener(changed);
        Label(name + "Label", parent, textId);
    }

    static void Player()
    {
        // Built at the origin, the spawn point, facing +z.
        var player = Go("Player", null, Vector3.zero, typeof(CharacterController), typeof(AudioSource));
        player.tag = "Player";
        player.layer = PlayerLayer;
        var body = player.GetComponent<CharacterController>();
        // The centre is raised 1 so the capsule stands on the origin.
        body.center = new Vector3(0, 1, 0);
        body.radius = 0.4f;
        // Camera and Golova are 1.6 above the origin, at eye height.
        var cam = Go("Main Camera", player.transform, new Vector3(0, 1.6f, 0), typeof(Camera), typeof(Animator));
        cam.tag = "MainCamera";
        Go("Golova", player.transform, new Vector3(0, 1.6f, 0)).tag = "Golova";
        var walk = player.AddComponent<FPSCharControlerPlayer>();
        walk.a_clipsStep = new[] { Clip("step_1", 0.3f), Clip("step_2", 0.3f), Clip("step_3", 0.3f) };
        walk._a_playerD = Clip("player_death", 1);
        // A mask of 1 is the bit for layer 0 alone.
        walk._mask = 1;
        player.AddComponent<CameraFPS>();
        player.AddComponent<JoystikScript>();
        // The flashlight hangs under the camera, 0.2 ahead of it.
        player.AddComponent<Fonarik>()._fonarik = Go("Flashlight", cam.transform, new Vector3(0, 1.6f, 0.2f));
        player.AddComponent<DragDropObjects>();
    }

    /// <summary>The spawn point, the ad service and the level's own script, which starts last.</summary>
    static void LevelEnd(int details)
    {
        Go("SpaunPlayerPoint", null, Vector3.zero);
        Go("AD_Manager", null, Vector3.zero, typeof(AD_Manager));
        // Added last, so this script starts after the rest of the level. Its detail count must
        // equal the amount the level's detail spawner uses: 2 in Level_1, 1 in Level_2.
        var admin = Go("LevelAdmin", null, Vector3.zero).AddComponent<ZadanieEchLevelNewVar>();
        admin._timeSpeed = 1;
        admin._DetalOnLevel = details;
    }

    /// <summary>
    /// N: detail, key, door, detail. NE: a crate on a table. E: an enemy. SE: a low ceiling.
    /// S: spikes. SW: a laser. W: the next-level zone. NW: a patrolling cannon.
    /// </summary>
    static void Level1()
    {
        Common(true);
        // One detail point lies before the door at z 14 and one behind it, at z 20.
        Scatter<DetalSpoun>("Detal", "Detal_Point", Detal(), 2, new Vector3(0, 1.2f, 5), new Vector3(0, 1.2f, 20));
        Scatter<LocalSpaunKeySerch>("Key", "Key_Point", Key(1), 1, new Vector3(0, 1.2f, 9));
        // Needs key 1 and one detail; with no exit, the door is destroyed when opened.
        Door("Door", new Vector3(0, 0, 14), 1, 1, null);
        var sign = Go("DoorSign", null, new Vector3(1.5f, 2, 13), typeof(TextMeshId));
        sign.GetComponent<TextMeshId>().texNomber = 18;
        // The child gets the same world position as the sign.
        Go("SignText", sign.transform, new Vector3(1.5f, 2, 13), typeof(TextMesh));

        Solid("Table", new Vector3(2.1f, 0.5f, 2.1f), Vector3.one);
        // The table's top is at 1.0 (centre 0.5, size 1); the crate's centre at 1.4 with half-size
        // 0.4 puts its bottom at 1.0, resting on the table.
        Solid("Crate", new Vector3(2.1f, 1.4f, 2.1f), Vector3.one * 0.8f).AddComponent<Rigidbody>();

        var enemy = Prefab("Enemy", "Enemy", new Vector3(1, 2, 1), 0, typeof(enemHealth), typeof(DamagOnTrig));
        var spawner = Go("EnemySpouner", null, new Vector3(10, 0, 0), typeof(EnemWaypoint), typeof(EnemySpoun));
        Go("EnemyPoint", spawner.transform, new Vector3(10, 0, 0));
        spawner.GetComponent<EnemySpoun>()._enemyPref = enemy;

        // The slab spans heights 1.0 to 1.5, below the player's 1.6 eye height.
        Solid("LowCeiling", new Vector3(6, 1.25f, -6), new Vector3(6, 0.5f, 6));
        Script<DamagOnTrig>("Spikes", new Vector3(0, 0, -6), new Vector3(4, 1, 2), typeof(AudioSource))._clipA = Clip("spikes_hit", 0.5f);

        var laser = Go("Laser", null, new Vector3(-8, 1, -2));
        var beam = Go("LaserBeam", laser.transform, new Vector3(-8, 1, -2), typeof(LineRenderer), typeof(AudioSource), typeof(LineShoot), typeof(LineShoot_Move));
        // Turned 180° about y, the beam faces -z, toward LaserWall at z -20.
        beam.transform.rotation = Quaternion.Euler(0, 180, 0);
        Go("LaserSparks", beam.transform, new Vector3(-8, 1, -2), typeof(ParticleSystem));
        var shoot = beam.GetComponent<LineShoot>();
        shoot._aclip = new[] { Clip("laser_hum", 2) };
        // 1 << 8 is 256, the player layer only.
        shoot._mask = 1 << PlayerLayer;
        shoot.speedshoot = 0.5f;
        var sway = beam.GetComponent<LineShoot_Move>();
        sway._lineUp = 0.3f;
        sway._chengMin = 1;
        sway._changMax = 2;
        sway._smoothUp = 0.5f;
        Solid("LaserWall", new Vector3(-8, 1, -20), new Vector3(2, 2, 0.5f));

        // Bullets are kept out of raycasts and flagged to be destroyed on collision.
        var bullet = Prefab("Bullet", "Untagged", Vector3.one * 0.5f, IgnoreRaycast, typeof(BooletTransForv), typeof(DamagOnTrig));
        bullet.GetComponent<BooletTransForv>()._speed = 20;
        bullet.GetComponent<DamagOnTrig>()._Destroycoll = true;
        var cannon = Go("Puska", null, new Vector3(-6, 0.5f, 4), typeof(BoxCollider), typeof(Rigidbody), typeof(Puska_Krlugl_MOVE), typeof(PuskaShootForvard));
        cannon.GetComponent<Puska_Krlugl_MOVE>().speedwark = 1;
        var gun = cannon.GetComponent<PuskaShootForvard>();
        gun._bullet = bullet;
        // The muzzle is one unit ahead of the cannon along +z.
        gun.spounBullet = Go("Dulo", cannon.transform, new Vector3(-6, 0.5f, 5)).transform;
        // Tagged zones 3 units on each side of the cannon at x -6.
        Zone("PushLeft", new Vector3(-9, 0, 4), new Vector3(1, 3, 1), IgnoreRaycast).tag = "PushCollider";
        Zone("PushRight", new Vector3(-3, 0, 4), new Vector3(1, 3, 1), IgnoreRaycast).tag = "PushCollider";

        Script<NextLevel>("NextLevelZone", new Vector3(-10, 0, 0), new Vector3(2, 3, 4));
        // Two details, matching the spawner amount above.
        LevelEnd(2);
    }

    /// <summary>
    /// N: the level's one detail. NE: the cutscene. E: trigger zones, a wall to pass and a hole.
    /// SE: small parts. S: scares. SW: spread scares. W: a portal, then a key and a door that
    /// teleports onto a tower. NW: the end zone.
    /// </summary>
    static void Level2()
    {
        // Common must run first: qest has to be this scene's HUD before the labels below are added
        // to it.
        Common(true);
        Scatter<DetalSpoun>("Detal", "Detal_Point", Detal(), 1, new Vector3(0, 1.2f, 4));

        var director = Go("Timeline", null, Vector3.zero, typeof(PlayableDirector)).GetComponent<PlayableDirector>();
        // Three seconds; when the director stops, the cutscene zone's FinishScen is called.
        director.duration = 3;
        var cutscene = Script<ActivTimeline>("CutsceneZone", new Vector3(4, 0, 4), new Vector3(2, 3, 2));
        cutscene._playbledir = director;
        cutscene._infotext = Label("CutsceneText", qest, 24);
        director.stopped += d => cutscene.FinishScen();

        // The east zones sit 3 units apart along x, each with objects 3 up at z +2 and -2.
        var shown = Script<ActiveObject>("ZoneObject", new Vector3(4, 0, 0), new Vector3(1.5f, 3, 2));
        shown._onActive = new[] { Go("LampA", null, new Vector3(4, 3, 2)) };
        shown._OffActive = new[] { Go("WallA", null, new Vector3(4, 3, -2)) };
        var swap = Script<ActiveSobitie>("ZoneSobitie", new Vector3(7, 0, 0), new Vector3(1.5f, 3, 2));
        swap._onActive = new[] { Go("SignB", null, new Vector3(7, 3, 2)) };
        swap._destroiObj = new[] { Go("BarrierB", null, new Vector3(7, 3, -2)) };
        Script<ActiveLight>("ZoneLight", new Vector3(10, 0, 0), new Vector3(1.5f, 3, 2))._onActive = new[] { Go("LightC", null, new Vector3(10, 3, 2)) };
        var timed = Script<ActiveZone>("ZoneTimer", new Vector3(13, 0, 0), new Vector3(1.5f, 3, 2));
        timed._onActive = new[] { Go("ZoneOn", null, new Vector3(13, 3, 2)) };
        timed._OffActive = new[] { Go("ZoneOff", null, new Vector3(13, 3, -2)) };
        var later = Go("TimerOn", null, new Vector3(14, 3, 2));
        // Starts inactive, so the timer has something to switch on; TimerOff starts active.
        later.SetActive(false);
        timed._onActiOnTimer = new[] { later };
        timed._offActiOnTimer = new[] { Go("TimerOff", null, new Vector3(14, 3, -2)) };
        // Both timer steps last one second.
        timed._timeOn = timed._timeOff = 1;
        var note = Label("PredmetText", qest).gameObject.AddComponent<PredmetInfo>();
        var hint = Label("HelpText", qest).gameObject.AddComponent<HelpTextInfo>();
        var react = Script<Reaction>("ZoneReaction", new Vector3(16, 0, 0), new Vector3(1.5f, 3, 2));
        react._chousedistr = ChouseDistr._Destroy;
        // Entering calls both labels, with text ids 24 and 10.
        react.m_MyEvent.AddListener(() => note.looktext(24));
        react.m_MyEvent.AddListener(() => hint.looktext(10));
        Script<HelpTrigerInfo>("ZoneHelp", new Vector3(18, 0, 0), new Vector3(1.5f, 3, 2));
        // A solid wall 0.5 thick stands inside the 3 by 3 by 4 zone and is handed to its script.
        Script<ObjHole>("ZoneWallHole", new Vector3(22, 0, 0), new Vector3(3, 3, 4))._gobjCollider = Solid("FakeWall", new Vector3(22, 1.5f, 0), new Vector3(0.5f, 3, 4));
        Script<TerrainHole>("ZoneTerrainHole", new Vector3(26, 0, 0), new Vector3(2, 2, 4));
        var kept = Go("KostilLamp", null, new Vector3(26, 3, 2));
        // Starts inactive and is the one object handed to KostilActivLevel.
        kept.SetActive(false);
        Go("Kostil", null, Vector3.zero, typeof(KostilActivLevel)).GetComponent<KostilActivLevel>()._ActivePredmet = new[] { kept };

        Go("Portrait", null, new Vector3(4, 2, -4), typeof(PivotLook));
        Go("BrotherBody", Go("Brother", null, new Vector3(6, 0, -6), typeof(Brathe_slip)).transform, new Vector3(6, 0, -6), typeof(Animator));
        // The material is visible to show, which prints render queues.
        Go("Water", null, new Vector3(5, 0, -3), typeof(Renderer), typeof(SetRenderQueue)).GetComponent<Renderer>().materials = new[] { new Material { name = "water" } };
        Label("ProbText", qest).gameObject.AddComponent<TextProb>();

        // The scare zones run south at z -4, -7, -10 and -13, each a 4 by 3 by 1.5 trigger.
        var image = Script<Scrimer_01V>("Scrim01", new Vector3(0, 0, -4), new Vector3(4, 3, 1.5f), typeof(AudioSource));
        image._rwImage = Ui("ScareImage", qest, typeof(RawImage)).GetComponent<RawImage>();
        image._a_krik = Clip("scream", 1.5f);
        Script<ScrimerMP>("ScrimMP", new Vector3(0, 0, -7), new Vector3(4, 3, 1.5f), typeof(AudioSource))._akrik = new[] { Clip("krik_1", 1), Clip("krik_2", 1) };
        var twice = Script<ScrimerMP2V>("ScrimMP2V", new Vector3(0, 0, -10), new Vector3(4, 3, 1.5f), typeof(AudioSource));
        twice._rwImage = Ui("ScareImage2", qest, typeof(RawImage)).GetComponent<RawImage>();
        twice._akrik = Clip("whisper", 1);
        twice._colPlay = 2;
        var monster = Script<ScrimMonstReact2V>("ScrimMonst", new Vector3(0, 0, -13), new Vector3(4, 3, 1.5f));
        monster._monstr = Go("Monster", null, new Vector3(2, 0, -14), typeof(Animator));
        monster._scrimClip = Clip("monster_roar", 1);
        monster._CrouchRun = true;
        var scare = Prefab("ScrimSound", "ScrimerO", new Vector3(1.5f, 3, 1.5f), IgnoreRaycast, typeof(AudioSource), typeof(ScrimerMP));
        scare.GetComponent<ScrimerMP>()._akrik = new[] { Clip("krik_3", 1) };
        // Three points and an amount of 2 for the spawner spreading the scare prefab.
        Scatter<ScrimerSpoun>("Scrim", "Scrim_Point", scare, 2, new Vector3(-6, 0, -6), new Vector3(-8, 0, -8), new Vector3(-10, 0, -10));

        var portal = Script<PortalScript>("Portal", new Vector3(-5, 0, 0), new Vector3(2, 3, 2), typeof(AudioSource));
        // The portal leads from (-5, 0, 0) to (-20, 0, 0), near the key at z 4 and the door at z
        // 8.
        portal._locationPoint = Go("PortalExit", null, new Vector3(-20, 0, 0)).transform;
        portal._pClip = Clip("portal", 1);
        Scatter<LocalSpaunKeySerch>("Key", "Key_Point", Key(2), 1, new Vector3(-20, 1.2f, 4));
        // Key 2 and no details. The exit at height 6 is the top of the tower, which spans 0 to 6,
        // and z 20 lies inside its 19 to 23 footprint.
        Door("DoorTeleport", new Vector3(-20, 0, 8), 2, 0, Go("DoorExit", null, new Vector3(-20, 6, 20)).transform);
        Solid("Tower", new Vector3(-20, 3, 21), new Vector3(4, 6, 4));

        var endMenu = Ui("END_MENU", null, typeof(Canvas));
        Labels(endMenu.transform, ("EndText", 25), ("EndMenuButton", 8));
        // The end menu and END start inactive; FinalZone's script is given END, and
        // FinalTimeLine's event plays the 5-second director.
        endMenu.SetActive(false);
        var end = Go("END", null, new Vector3(-4, 0, 4), typeof(StatFinMenu), typeof(FinelMenu), typeof(FinalTimeLine), typeof(PlayableDirector));
        end.SetActive(false);
        end.GetComponent<StatFinMenu>()._endMenu = endMenu;
        var finale = end.GetComponent<PlayableDirector>();
        finale.duration = 5;
        end.GetComponent<FinalTimeLine>().m_MyEvent.AddListener(finale.Play);
        Script<ActiveObject>("FinalZone", new Vector3(-4, 0, 4), new Vector3(2, 3, 2))._onActive = new[] { end };
        // One detail, matching the single detail point.
        LevelEnd(1);
    }
}
