// Stand-in for the Unity engine: animation, sound, sprites, gizmos, scenes and UI buttons, held as plain values (no clips, no audio, no rendering).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // There are no clips: a state lasts until the next Play.
    public class Animator : Behaviour
    {
        public string state;

        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => state = stateName;

        public void SetBool(string boolName, bool value) => bools[boolName] = value;

        /// <summary>
        /// The layer index is ignored and the state is whatever Play last named, whereas Unity
        /// reports the state actually playing on that layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string stateName) => state == stateName;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying;

        public float time;

        public void Play() => (isPlaying, time) = (true, 0);

        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public static class Gizmos
    {
        public static Color color;

        public static readonly List<(Color color, Vector3 from, Vector3 to)> lines = new List<(Color, Vector3, Vector3)>();

        public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((color, from, to));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int next = -1;

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Action onClick;
    }
}
