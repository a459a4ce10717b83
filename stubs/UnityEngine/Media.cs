// Stand-in for the engine's cameras, animation, sound, timeline and rendering parts (not the engine):
// they keep the state that scripts set and the host reads; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        internal override void OnCloned() => parameters = new Dictionary<string, object>(parameters);
    }

    /// <summary>A name and a length; no sound data.</summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Sounds last their clip's length in real time, whatever the time scale.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        internal List<(AudioClip clip, float end, bool main)> sounds = new List<(AudioClip, float, bool)>();

        public bool isPlaying => Playing.Any();
        internal IEnumerable<AudioClip> Playing => sounds.Where(s => s.end > Time.unscaledTime).Select(s => s.clip);
        public void Play()
        {
            sounds.RemoveAll(s => s.main);
            if (clip != null) sounds.Add((clip, Time.unscaledTime + clip.length, true));
        }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        /// <summary>
        /// volumeScale is ignored here, unlike the engine, which plays the one-shot at that volume
        /// scale; only the clip and its end time are kept.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) sounds.Add((clip, Time.unscaledTime + clip.length, false));
        }
        public void Stop() => sounds.Clear();
        internal override void OnAwake() { if (playOnAwake) Play(); }
        internal override void OnCloned() => sounds = new List<(AudioClip, float, bool)>();
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// This always returns true, unlike the engine, which returns false when the mixer has no
        /// exposed parameter of that name; any name is stored here.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
    }
}

namespace UnityEngine.Playables
{
    /// <summary>Plays for its duration in game time, then stops and raises stopped.</summary>
    public class PlayableDirector : Behaviour
    {
        public double duration;
        public event Action<PlayableDirector> stopped;
        internal bool playing;
        public void Play()
        {
            playing = true;
            Engine.After(this, (float)duration, () => { playing = false; stopped?.Invoke(this); });
        }
    }
}

namespace UnityEngine
{
    public class Material : Object
    {
        public int renderQueue = 2000;
    }

    public class Renderer : Behaviour
    {
        public Material[] materials = new Material[0];
        internal override void OnCloned() => materials = materials.Select(m => (Material)m.Copy()).ToArray();
    }

    public class LineRenderer : Renderer
    {
        internal Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        internal override void OnCloned() { base.OnCloned(); positions = (Vector3[])positions.Clone(); }
    }

    public class ParticleSystem : Component
    {
        public float startSpeed = 5;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
