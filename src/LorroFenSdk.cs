/*
 * Implements the platform SDK on Android by calling the Java method of the same name on the Unity
 * player's current activity. Init must run before any other call, because it fetches the activity
 * that every other call uses. None of these calls returns a result.
 */
using UnityEngine;

/**
 * Android渠道sdk, 调用activity中同名的方法
 */
public class LorroFenSdk : ILorroFenSdk
{
    private AndroidJavaObject _activity;

    public void Init()
    {
        // currentActivity is a static field of the Java UnityPlayer class, read once here and
        // kept.
        _activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void ShowVideo(int customVal, string pageType)
    {
        _activity.Call("ShowVideo", customVal, pageType);
    }

    public void ShowInterstitial(string pageType)
    {
        _activity.Call("ShowInterstitial", pageType);
    }

    public void GotoMarket()
    {
        _activity.Call("GotoMarket");
    }

    public void CheckPay()
    {
        _activity.Call("CheckPay");
    }

    public void ShowToast(string msg)
    {
        _activity.Call("ShowToast", msg);
    }
}
