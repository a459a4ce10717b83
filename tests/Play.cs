// Test helper: a fresh start of the host's scenes, as a new process would have it, with its save
// folder in a temporary directory, driven by the host's typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
    /// <summary>The game's static fields as a new process has them, taken before any test runs game code.</summary>
    static readonly (FieldInfo field, object value)[] start = typeof(AllScore).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t =>
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly);
        })
        .Select(f => (f, Copy(f.GetValue(null)))).ToArray();
    static object Copy(object value) => value is Array a ? a.Clone() : value;

    readonly StringWriter output = new StringWriter();
    readonly Commands commands;
    public readonly string Folder;

    /// <summary>Opens scene (0 the menu) in the folder's save, or in a new folder.</summary>
    public Play(int scene = 0, bool touch = false, string folder = null, string culture = "en-US")
    {
        foreach (var (field, value) in start) field.SetValue(null, Copy(value));
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        UnityEngine.Random.InitState(7);
        Folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = Folder;
        Scenes.Load(touch, scene);
        commands = new Commands(output);
    }

    /// <summary>Runs typed lines; returns what they printed. No script may have thrown.</summary>
    public string Do(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (var line in lines) commands.Run(line);
        Assert.Equal(0, Engine.errors);
        return output.ToString();
    }
    public string Show(string obj = "") => Do("show " + obj);
    public void Walk(string key, float seconds) => Do("press " + key, "wait " + seconds.ToString(CultureInfo.InvariantCulture), "release " + key);
    /// <summary>Degrees to the right on the desktop layout (mouse sensitivity 4).</summary>
    public void Turn(float degrees) => Do("mouse " + (degrees / 4).ToString(CultureInfo.InvariantCulture) + " 0");

    public static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
    public static T Get<T>(string name) => Obj(name).GetComponent<T>();
    public static Vector3 Player => Obj("Player").transform.position;
    public static void Near(Vector3 expected, Vector3 actual) => Assert.InRange(Vector3.Distance(expected, actual), 0, 0.01f);
    public string Save => File.ReadAllText(Path.Combine(Folder, "saves", "save.sv"));
}
