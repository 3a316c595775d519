/*
 * Plays sounds on the child objects of this component, used round-robin as channels, and plays
 * music on the AudioSource of the object named Main Camera. Clips load once from Resources under
 * Audio/ into a static cache shared by every instance. Playback follows the on/off flags and
 * volumes in AudioModel as they stand when a clip starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioView : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene loads. Only clips that were found are cached; a missing name
    /// goes back to Resources.Load on every call.
    /// </summary>
    public static Dictionary<string, AudioClip> audioDic = new Dictionary<string, AudioClip>();
    int index = 0;
   
    public void PlayOrStopSoundByName(string name, bool isShow = true, GameObject obj = null, bool loop = false, bool isUI = true)
    {
        // Picks the next child in turn. With three children, calls 0, 1, 2 and 3 use children 0,
        // 1, 2 and 0, so a fourth sound replaces the first if it is still playing. The counter
        // advances on stop calls too, and at least one child is required or the modulo divides by
        // zero.
        int eIndex = index % this.gameObject.transform.childCount;
        GameObject audioObj = this.gameObject.transform.GetChild(eIndex).gameObject;
        index++;
        // Asked to stop a sound by its name alone, the channels that hold that clip stop.
        if (obj == null && isShow == false)
        {
            foreach (Transform channel in this.gameObject.transform)
            {
                AudioSource channelSource = channel.GetComponent<AudioSource>();
                if (channelSource != null && channelSource.clip != null && channelSource.clip.name == name && channelSource.isPlaying)
                {
                    channelSource.Stop();
                }
            }
            return;
        }
        // A caller-supplied object plays the sound instead of a pooled channel; it gets an
        // AudioSource added if it has none.
        obj = obj==null? audioObj:obj;
        if (isShow == false)
        {
            AudioSource audioSource = obj.GetComponent<AudioSource>();
            if (audioSource == null)
            {
                Debug.Log("该物体没有AudioSource组件");
                return;
            }
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
        }
        else
        {
            // With sound off nothing plays, though the channel counter has already advanced.
            if (!AudioModel.Instance.SoundState)
            {
                return;
            }


            AudioClip clip = GetClip(name);
            if (clip == null)
            {
                Debug.Log("没有对应的音频");
                return;
            }
            AudioSource audioSource = obj.GetComponent<AudioSource>();
            if (audioSource == null)
            {
                obj.AddComponent<AudioSource>();
                audioSource = obj.GetComponent<AudioSource>();
            }
            audioSource.clip = clip;
            audioSource.playOnAwake = false;
            audioSource.Play();
            audioSource.loop = loop;
            audioSource.volume = AudioModel.Instance.SoundVolume;
        }
    }

    public void PlayOrStopMusicByName(bool isShow = true, string name = "BGM",bool loop=true)
    {
        // Requires a scene object named Main Camera. Find returns null otherwise, and the
        // GetComponent call below throws.
        GameObject obj = GameObject.Find("Main Camera");
        if (!isShow)
        {
            AudioSource audioSource = obj.GetComponent<AudioSource>();
            if (audioSource == null)
            {
                Debug.Log("该物体没有AudioSource组件");
                return;
            }
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
        }
        else
        {
            if (!AudioModel.Instance.MusicState)
            {
                return;
            }
            AudioClip clip = GetClip(name);
            if (clip == null)
            {
                return;
            }

            AudioSource audioSource = obj.GetComponent<AudioSource>();
            if (audioSource == null)
            {
                obj.AddComponent<AudioSource>();
                audioSource = obj.GetComponent<AudioSource>();
            }
            audioSource.clip = clip;
            audioSource.Play();
            audioSource.loop = loop;
            audioSource.volume = AudioModel.Instance.MusicVolume;
        }
    }
    public void changeMusicVolume ()
    {
        GameObject obj = GameObject.Find("Main Camera");
        // With music off the volume is left as it is. Turning music back on goes through the play
        // path, which applies the stored volume then.
        if (!AudioModel.Instance.MusicState)
        {
            return;
        }

        AudioSource audioSource = obj.GetComponent<AudioSource>();
        if (audioSource == null)
        {
            obj.AddComponent<AudioSource>();
            audioSource = obj.GetComponent<AudioSource>();
        }
        audioSource.volume = AudioModel.Instance.MusicVolume;
    }
    public void changeMusicState ()
    {

    }


    private AudioClip GetClip(string Key)
    {
        if (!audioDic.ContainsKey(Key))
        {
            AudioClip newClip = Resources.Load("Audio/" + Key) as AudioClip;
            if (newClip != null)
            {
                audioDic.Add(Key, newClip); ;
            }
            else
            {
                return null;
            }

        }
        return audioDic[Key];
    }
}
