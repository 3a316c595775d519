/*
 * Plays one looping tutorial video with a caption and copies the player's output texture into a
 * RawImage each frame; init sets the clip, and restart rewinds it.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class WinTeachItem : MonoBehaviour
{


    //---------------------------------------------------------------------
    // PUBLIC PROPERTIES
    //---------------------------------------------------------------------
    [Tooltip("视频组件")] public VideoPlayer videoPlayer;
    [Tooltip("接收视频的UI ")] public RawImage rawImage;
    [Tooltip("标题")] public Text title;
    public void init(VideoClip videoClip, string title1 = "")
    {
        videoPlayer.clip = videoClip;
        title.text = title1;
        videoPlayer.isLooping = true;
    }
    private void Update()
    {
        // The player has no texture until playback has prepared, so the image stays unchanged
        // until then.
        if (videoPlayer.texture == null)
        {
            return;
        }
        rawImage.texture = videoPlayer.texture;
    }
    public void restart()
    {
        videoPlayer.Stop();
        videoPlayer.Play();
    }
}
