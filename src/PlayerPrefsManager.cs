/*
 * Reads and writes Unity PlayerPrefs through generic wrappers that choose the int, float or string
 * store by a type code of 1, 2 or 3, converting with Convert.ChangeType. Every key gets a suffix
 * before use, so values written here are found again only through these methods. The four public
 * names are ready-made keys for volume and on/off settings. ClearAllPlayerPrefs wipes every stored
 * key, suffixed or not.
 */
using UnityEngine;
public class PlayerPrefsManager
{
  
    private PlayerPrefsManager() { }
    private static readonly PlayerPrefsManager instance = new PlayerPrefsManager();
    public static PlayerPrefsManager Instance
    {
        get { return instance; }
    }
    public static string musicVolume = "musicVolume";
    public static string soundVolume = "soundVolume";
    public static string musicState = "musicState";
    public static string soundState = "soundState";
    #region  存取
    static string keySuffix = "test";
    public static T GetPlayerPrefs<T>(string key, int type = 1, bool isChange = false)  
    {
        // The same suffix is added on read, write and delete, so "musicVolume" is stored as
        // "musicVolumetest".
        key += keySuffix;
        T value;
        if (!PlayerPrefs.HasKey(key))
        {
            Debug.Log("当前缓存不存在");
            // A missing key yields default(T), such as 0 for int or null for string, so a missing
            // number reads the same as a stored zero.
            return default(T);
        }
        if (type == 1)
        {
            value =
                (T)System.Convert.ChangeType(PlayerPrefs.GetInt(key), typeof(T));
        }
        else if (type == 2)
        {
            value =
                (T)System.Convert.ChangeType(PlayerPrefs.GetFloat(key), typeof(T));
           
        }
        else if (type == 3)
        {
            value =
                (T)System.Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T));
        }
        else
        {
            Debug.Log("type类型传错了");
            return default(T);
        }
        return value;
    }
    public static void SetPlayerPrefs<T>(string key, T value, int type = 1, bool isChange = false)
    {
        key += keySuffix;
        if (type == 1)
        {
            int intValue = (int)System.Convert.ChangeType(value, typeof(int));
            PlayerPrefs.SetInt(key, intValue);
        }
        else if (type == 2)
        {
            float floatValue = (float)System.Convert.ChangeType(value, typeof(float));
            PlayerPrefs.SetFloat(key, floatValue);
        }
        else if (type == 3)
        {
            string stringValue = (string)System.Convert.ChangeType(value, typeof(string));
            PlayerPrefs.SetString(key, stringValue);
          
        }
        else
        {
            Debug.Log("type类型传错了");
        }
    }
    public static void ClearPlayerPrefs(string key)
    {
        key += keySuffix;
        PlayerPrefs.DeleteKey(key);
    }
    public static void ClearAllPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }
    #endregion
}
