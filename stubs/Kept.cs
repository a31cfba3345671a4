// Stand-in for Unity's output devices and assets: sound, animation, particles, lights, materials,
// textures, render settings, the application and the log. They play and draw nothing; they keep
// the state a script gives them, so that a test or a reader can see it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        public int oneShots;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots++;
    }

    public class AnimationState
    {
        public bool enabled;
        public float speed = 1;
        public float time;
        public float length = 1;
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
        public bool isPlaying => states.Values.Any(s => s.enabled);
        public bool IsPlaying(string name) => this[name].enabled;

        /// <summary>Plays the default clip.</summary>
        public bool Play() => Play(string.Empty);

        /// <summary>Plays the clip and stops the others, as clips on one layer do.</summary>
        public bool Play(string name)
        {
            foreach (var state in states.Values) state.enabled = false;
            this[name].enabled = true;
            return true;
        }

        public void Stop(string name) => this[name].enabled = false;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public int emitted;

        public void Emit() => emitted++;
    }

    public class Light : Behaviour
    {
        public Color color;
        public float intensity = 1;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogDensity;
        public static Material skybox;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitRequested = true;

        /// <summary>Clears the scene (the host builds the new level) and records the level.</summary>
        public static void LoadLevel(int index)
        {
            Engine.ClearScene();
            loadedLevel = index;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal int wakeFrame;
        internal double wakeTime;
    }
}
