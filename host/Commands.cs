// The host's typed commands, one a line, as the README lists them. Nothing is printed unless asked
// (show, list); mistakes and script exceptions go to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the command table; each call to Run handles one typed line on its own, and the only state
/// kept between lines is the writer for show and list.
/// </summary>
public class Commands
{
    /// <summary>
    /// Seconds that each engine tick advances. Wait divides by it and Scenes.Load uses it for the
    /// first frame, so 1 second is 50 ticks.
    /// </summary>
    public const float Frame = 0.02f;
    /// <summary>
    /// Receives only the text of show and list; mistakes always go to Console.Error.
    /// </summary>
    readonly TextWriter output;

    public Commands(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>Runs one typed line; false when the host should end.</summary>
    public bool Run(string line)
    {
        // Empty entries are dropped, so runs of spaces never make empty arguments, and a blank
        // line has no words and is ignored.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        var args = words.Skip(1).ToArray();
        // A missing argument throws IndexOutOfRangeException from args[0], a bad number
        // FormatException, an unknown key name ArgumentException and a missing object
        // KeyNotFoundException; the filter turns these into one error line, and any other
        // exception passes out of Run.
        try
        {
            switch (words[0])
            {
                case "wait": Wait(Number(args[0])); break;
                case "press": Input.Press(Key(args[0])); break;
                case "release": Input.Release(Key(args[0])); break;
                // One tick between press and release, so the key is held for exactly one frame.
                case "tap": Input.Press(Key(args[0])); Engine.Tick(Frame); Input.Release(Key(args[0])); break;
                // The tick lets scripts see the new mouse position before the next command.
                case "mouse": Input.Move(Number(args[0]), Number(args[1])); Engine.Tick(Frame); break;
                case "click": Click(args); break;
                case "set": Set(args); break;
                case "touch": Touch(args); break;
                // With a count of 0, every argument is part of the object name; the up event
                // carries a zero position.
                case "untouch": Pointer<IPointerUpHandler>(Target(args, 0).obj, Vector2.zero, (h, e) => h.OnPointerUp(e)); break;
                case "show": output.Write(args.Length == 0 ? Screen() : Describe(Target(args, 0).obj)); break;
                case "list": output.Write(List()); break;
                // The only case that returns false; Program's loop stops on it.
                case "quit": return false;
                default: Console.Error.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is KeyNotFoundException)
        {
            Console.Error.WriteLine("cannot do \"" + line + "\": " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    /// <summary>
    /// Case-insensitive, so "space" matches KeyCode.Space.
    /// </summary>
    static KeyCode Key(string s) => Enum.Parse<KeyCode>(s, true);
    static void Wait(float seconds)
    {
        // Seconds become whole frames, never fewer than one. Math.Round rounds halves to even:
        // "wait 0.05" gives 2.5 and then 2 ticks, and "wait 0" still gives 1.
        for (int i = Math.Max(1, (int)Math.Round(seconds / Frame)); i > 0; i--) Engine.Tick(Frame);
    }

    /// <summary>The object named by the longest run of leading words, and the count words after it.</summary>
    static (GameObject obj, string[] rest) Target(string[] words, int count)
    {
        // The name is every word but the last count, joined by single spaces, so names with spaces
        // work.
        string name = string.Join(" ", words.Take(words.Length - count));
        // When GameObject.Find returns null, the first object in Engine.Objects with exactly this
        // name is used.
        var obj = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(g => g.name == name);
        if (obj == null) throw new KeyNotFoundException("no object " + name);
        return (obj, words.Skip(words.Length - count).ToArray());
    }

    /// <summary>What a UI button does: calls the public method on each of the object's scripts that has it.</summary>
    static void Click(string[] args)
    {
        // First tries one trailing word (a method with no arguments), then two (a method with one
        // argument). "click My Button Play 2" first looks for an object named "My Button Play";
        // when there is none, it uses "My Button" with method Play and argument "2". Methods with
        // more parameters can't be reached.
        var (obj, rest) = Find(args, 1) ?? Find(args, 2) ?? throw new KeyNotFoundException("no object in " + string.Join(" ", args));
        bool found = false;
        foreach (var script in obj.GetComponents<MonoBehaviour>())
        {
            // Per script, the first public instance method, inherited ones included, whose name
            // and parameter count both match.
            var m = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == rest[0] && x.GetParameters().Length == rest.Length - 1);
            if (m == null) continue;
            found = true;
            // Each remaining word is converted to its parameter's type, so "2" becomes an int for
            // an int parameter.
            var values = m.GetParameters().Select((p, i) => Convert.ChangeType(rest[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            // Exceptions thrown by the method arrive wrapped in TargetInvocationException; the
            // inner one is logged and the other scripts are still called.
            try { m.Invoke(script, values); }
            catch (TargetInvocationException e) { Engine.Log(e.InnerException); }
        }
        if (!found) Console.Error.WriteLine("no method " + rest[0] + " on " + obj.name);
    }
    static (GameObject, string[])? Find(string[] args, int count)
    {
        // At least one word has to stay for the name.
        if (args.Length <= count) return null;
        // Not found becomes null so that Click can try the next split; other exceptions pass
        // through.
        try { return Target(args, count); } catch (KeyNotFoundException) { return null; }
    }

    /// <summary>A slider's, toggle's or dropdown's value, as the player would set it.</summary>
    static void Set(string[] args)
    {
        // The last word is the value; all the words before it name the object.
        var (obj, rest) = Target(args, 1);
        string v = rest[0];
        var slider = obj.GetComponent<Slider>();
        var toggle = obj.GetComponent<Toggle>();
        var dropdown = obj.GetComponent<Dropdown>();
        // When an object has more than one of these controls, the slider wins, then the toggle.
        // Only the exact strings "1", "true" and "on" check a toggle; anything else unchecks it.
        if (slider != null) slider.value = Number(v);
        else if (toggle != null) toggle.isOn = v == "1" || v == "true" || v == "on";
        else if (dropdown != null) dropdown.value = int.Parse(v);
        else Console.Error.WriteLine(obj.name + " has no value to set");
    }

    /// <summary>A finger down on the control's centre and dragged by dx, dy; it stays down until untouch.</summary>
    static void Touch(string[] args)
    {
        // The last two words are dx and dy.
        var (obj, rest) = Target(args, 2);
        // The transform position, with z dropped, is used as the screen point.
        var centre = (Vector2)obj.transform.position;
        // Down and drag are sent with no up, so the finger stays down until untouch.
        Pointer<IPointerDownHandler>(obj, centre, (h, e) => h.OnPointerDown(e));
        Pointer<IDragHandler>(obj, centre + new Vector2(Number(rest[0]), Number(rest[1])), (h, e) => h.OnDrag(e));
    }
    /// <summary>
    /// Each component implementing T gets a fresh event with only its position set; a handler's
    /// exception is logged so the others still get the event.
    /// </summary>
    static void Pointer<T>(GameObject obj, Vector2 position, Action<T, PointerEventData> send)
    {
        foreach (var h in obj.GetComponents<T>())
        {
            try { send(h, new PointerEventData { position = position }); }
            catch (Exception e) { Engine.Log(e); }
        }
    }

    /// <summary>The screen: scene, canvases with their texts and images, fade, cursor, pause, sounds, player.</summary>
    static string Screen()
    {
        var s = new StringBuilder();
        var scene = SceneManager.GetActiveScene();
        s.AppendLine($"scene {scene.name} ({scene.buildIndex})");
        // Only enabled canvases on active objects, in Engine.Objects order, one line each.
        foreach (var canvas in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Canvas>()).Where(c => c != null && c.enabled))
            s.AppendLine($"canvas {canvas.name}: {string.Join(", ", Visible(canvas.transform))}");
        // Dark only when the object named FadeImag exists with an Animator whose ONOFF bool is
        // true; otherwise clear.
        var fade = GameObject.Find("FadeImag")?.GetComponent<Animator>();
        s.AppendLine("fade " + (fade != null && fade.GetBool("ONOFF") ? "dark" : "clear"));
        s.AppendLine($"cursor {(Cursor.visible ? "visible" : "hidden")}, {Cursor.lockState}");
        // Pause comes from the first MenuGlav found; none prints off.
        var menu = UnityEngine.Object.FindObjectOfType<MenuGlav>();
        s.AppendLine($"pause {(menu != null && menu.m_isPause ? "on" : "off")}, time scale {Time.timeScale}");
        // One "source:clip" entry for each clip that each source on an active object lists as
        // playing.
        var sounds = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<AudioSource>())
            .SelectMany(a => a.Playing.Select(c => a.name + ":" + c.name));
        s.AppendLine("sounds " + string.Join(", ", sounds));
        if (menu != null && menu._mastmixer != null)
            s.AppendLine("mixer " + string.Join(", ", menu._mastmixer.values.Select(v => $"{v.Key} {v.Value}")));
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
            s.AppendLine($"player {player.transform.position} yaw {Angle(player.transform.eulerAngles.y)} pitch {Angle(Camera.main?.transform.localEulerAngles.x ?? 0)} health {AllScore.CurentPlayerHelth}");
        return s.ToString();
    }
    /// <summary>
    /// Maps 0..360 to -180..180 and rounds to whole degrees: 350 prints -10, while 180 stays 180.
    /// </summary>
    static string Angle(float degrees) => Math.Round(degrees > 180 ? degrees - 360 : degrees).ToString(CultureInfo.InvariantCulture);
    static IEnumerable<string> Visible(Transform parent)
    {
        // Depth-first; an inactive child and everything under it are skipped.
        foreach (var child in parent.children.Where(c => c.gameObject.activeInHierarchy))
        {
            var text = child.GetComponent<Text>();
            // Empty texts are left out, and line breaks are flattened so that each canvas stays on
            // one line: "a\r\nb" prints as "a b".
            if (text != null && text.enabled && text.text != "") yield return $"{child.name} \"{text.text.Replace("\r", "").Replace("\n", " ")}\"";
            // Other enabled graphics, such as images, are shown only by name in brackets.
            if (child.GetComponents<Graphic>().Any(g => g.enabled && !(g is Text))) yield return $"[{child.name}]";
            foreach (var inner in Visible(child)) yield return inner;
        }
    }

    /// <summary>One object: active, position, and its components' enabled state and what they hold.</summary>
    static string Describe(GameObject obj)
    {
        var s = new StringBuilder();
        s.AppendLine($"{obj.name} {(obj.activeInHierarchy ? "active" : "inactive")} at {obj.transform.position} facing {obj.transform.eulerAngles}");
        // Transforms, RectTransforms among them, are left out because the header line already
        // gives position and rotation.
        foreach (var c in obj.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Only Behaviours have an enabled flag to report.
            string on = c is Behaviour b ? (b.enabled ? " on" : " off") : "";
            s.AppendLine($"  {c.GetType().Name}{on}{Detail(c)}");
        }
        return s.ToString();
    }
    static string Detail(Component c)
    {
        // The first matching case wins, so LineRenderer must come before Renderer or it would
        // print queues instead of its ends.
        switch (c)
        {
            case Text t: return $" \"{t.text}\"";
            case Image i: return " " + i.color;
            case TextMesh t: return $" \"{t.text}\"";
            case Animator a: return " " + string.Join(", ", a.parameters.Select(p => $"{p.Key}={p.Value}"));
            case AudioSource a: return " " + string.Join(", ", a.Playing.Select(p => p.name));
            case Slider sl: return " " + sl.value.ToString(CultureInfo.InvariantCulture);
            case Toggle t: return t.isOn ? " checked" : " unchecked";
            // ElementAtOrDefault gives null for an index out of range, which prints no option
            // text.
            case Dropdown d: return $" {d.value} {d.options.ElementAtOrDefault(d.value)?.text}";
            case LineRenderer l: return $" {l.positions[0]} to {l.positions[1]}";
            case Renderer r: return " queues " + string.Join(", ", r.materials.Select(m => m.renderQueue));
            case PlayableDirector p: return p.playing ? " playing" : " stopped";
            // Two decimals, invariant culture.
            case ParticleSystem p: return " start speed " + p.startSpeed.ToString("0.00", CultureInfo.InvariantCulture);
            case CharacterController cc: return $" height {cc.height}" + (cc.isGrounded ? " grounded" : "");
            default: return "";
        }
    }

    /// <summary>The scene's objects with positions and tags.</summary>
    static string List()
    {
        var s = new StringBuilder();
        // Every object in Engine.Objects, inactive ones too, which are marked.
        foreach (var g in Engine.Objects)
            s.AppendLine($"{g.name} {g.transform.position} {g.tag}{(g.activeInHierarchy ? "" : " inactive")}");
        return s.ToString();
    }
}
