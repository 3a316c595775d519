/*
 * Singleton that persists audio settings in PlayerPrefs, with every key suffixed by
 * NetModel.Instance.Game so each value of it keeps its own settings. Each getter writes the
 * default (on, or a volume of 1) when its key is missing, then reads the stored value and
 * refreshes the private field with it. The volume setters only store the value; AudioView reads it
 * when a clip starts or when changeMusicVolume runs.
 */
using UnityEngine;
public class AudioModel
{
    public static AudioModel Instance => instance;
    private static readonly AudioModel instance = new AudioModel();
    private bool musicState = true;
    private bool soundState = true;
    private float soudVolume = 1f;
    private float musicVolume = 1f;
    private AudioModel() { }

    public bool MusicState {
        get {
            if (!PlayerPrefs.HasKey("musicState"+NetModel.Instance.Game))
            {
                PlayerPrefs.SetInt("musicState" + NetModel.Instance.Game, 1);
            }

            int temp= PlayerPrefs.GetInt("musicState" + NetModel.Instance.Game);
            // Only a stored 1 counts as on; any other integer reads as off.
            musicState = temp == 1 ? true : false;
            return musicState;
        }
        set {
            musicState = value;
            int temp = value ? 1 : 0;
            PlayerPrefs.SetInt("musicState" + NetModel.Instance.Game, temp);
            // Setting this starts or stops background music at once, looping as at setup. SoundState
            // has no such side effect and only gates later sounds.
            if (value)
            {
                AudioControl.Instance.PlayOrStopMusicByName(true, "BGM", true);
            }
            else
            {
                AudioControl.Instance.PlayOrStopMusicByName(false, "BGM");
            }
        }
    }
    public bool SoundState {
        get {
            if (!PlayerPrefs.HasKey("soundState" + NetModel.Instance.Game))
            {
                PlayerPrefs.SetInt("soundState" + NetModel.Instance.Game, 1);
            }

            int temp = PlayerPrefs.GetInt("soundState" + NetModel.Instance.Game);
            soundState = temp == 1 ? true : false;
            return soundState;
        }
        set {
            soundState = value;
            int temp = value?1:0;
            PlayerPrefs.SetInt("soundState" + NetModel.Instance.Game, temp);

        }
    }
    public float SoundVolume {
        get {
            if (!PlayerPrefs.HasKey("soudVolume" + NetModel.Instance.Game))
            {
                PlayerPrefs.SetFloat("soudVolume" + NetModel.Instance.Game, 1);
            }
            soudVolume = PlayerPrefs.GetFloat("soudVolume" + NetModel.Instance.Game);
            return soudVolume;
        }
        set {
            soudVolume = value;
            PlayerPrefs.SetFloat("soudVolume" + NetModel.Instance.Game, value);
        }
    }
    /// <summary>
    /// Read by AudioView when music starts and in changeMusicVolume. Setting it leaves a playing
    /// source unchanged until one of those runs.
    /// </summary>
    public float MusicVolume {
        get {
            if (!PlayerPrefs.HasKey("musicVolume" + NetModel.Instance.Game))
            {
                PlayerPrefs.SetFloat("musicVolume" + NetModel.Instance.Game, 1);
            }
            musicVolume = PlayerPrefs.GetFloat("musicVolume" + NetModel.Instance.Game);
            return musicVolume;
        }
        set {
            musicVolume = value;
            PlayerPrefs.SetFloat("musicVolume" + NetModel.Instance.Game, value);
        }
    }
}
