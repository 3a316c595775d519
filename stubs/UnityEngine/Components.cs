// Stand-in for Unity's rendering, audio and animation components (Camera, Canvas, Animator,
// ParticleSystem, Renderer, LineRenderer, TrailRenderer, AudioSource): they keep the state the code
// sets and draw or play nothing. Rule carried here: a made-up camera looks straight down on the
// ground from 20 units up, and the whole screen maps onto it at 50 pixels a unit, screen x along
// world x and screen y along world z, centred on the camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 50, Height = 20;
        public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 c = transform.position;
            var origin = new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, Height, c.z + (p.y - Screen.height / 2f) / PixelsPerUnit);
            return new Ray(origin, Vector3.down);
        }
    }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour
    {
        public float speed = 1;
        internal string state;
        public void Play(string name) { state = name; }
        public void Play(string name, int layer) { state = name; }
        public void Play(string name, int layer, float time) { state = name; }
    }

    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }

    /// <summary>
    /// Plays for `duration` seconds of game time when played or when its object becomes active
    /// (play on awake); a system that does not loop then stops, and with the Callback stop action
    /// its object's behaviours get OnParticleSystemStopped.
    /// </summary>
    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem system;
            public bool loop { get => system.loop; set => system.loop = value; }
            public ParticleSystemStopAction stopAction { get => system.stopAction; set => system.stopAction = value; }
            public ParticleSystemScalingMode scalingMode { get => system.scalingMode; set => system.scalingMode = value; }
        }
        internal bool loop = true;
        internal ParticleSystemStopAction stopAction;
        internal ParticleSystemScalingMode scalingMode;
        internal float played;
        public float duration = 1;
        public MainModule main => new MainModule { system = this };
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; played = 0; }
        public void Stop() { isPlaying = false; }

        internal void Advance()
        {
            if (!isPlaying || loop) return;
            played += Time.deltaTime;
            if (played < duration) return;
            isPlaying = false;
            if (stopAction == ParticleSystemStopAction.Callback) go.SendMessage("OnParticleSystemStopped");
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material[] materials = { new Material() };
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public float startWidth, endWidth;
        public int positionCount
        {
            get => points.Count;
            set { while (points.Count < value) points.Add(Vector3.zero); if (points.Count > value) points.RemoveRange(value, points.Count - value); }
        }
        public void SetPosition(int index, Vector3 p) => points[index] = p;
    }

    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
}
