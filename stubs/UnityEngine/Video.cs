// Stand-in for UnityEngine.Video: a VideoPlayer that keeps its clip and playing state; clips are
// blank placeholders and nothing is shown.
namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isLooping;
        public bool isPlaying { get; private set; }
        /// <summary>The frame shown: a blank texture once playback has started.</summary>
        public Texture texture => isPlaying ? frame : null;
        readonly Texture frame = new Texture();
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
}
