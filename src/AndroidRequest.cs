/*
 * Lazily fetches the Java class's static instance field over JNI and hands it out for calls by
 * method name. If that field is null, each later access tries again.
 */
using UnityEngine;

public class AndroidRequest
{
    private static AndroidJavaClass jc;
    private static AndroidJavaObject androidInstance;
    public static AndroidJavaObject Instance
    {
        get
        {
            if (androidInstance == null)
            {
                initAndroidInstance();
            }
            return androidInstance;
        }
    }
    static void initAndroidInstance()
    {
        jc = new AndroidJavaClass("com.ixvanor.unitylibrary.MainActivity");
        androidInstance = jc.GetStatic<AndroidJavaObject>("instance");
    }
}
