/*
 * Singleton that fronts the platform SDK. On first access it creates and initializes the SDK
 * wrapper and spawns a persistent GameObject carrying LorroFenSdkCallback. Request methods such as
 * PlayVideo, CheckPay and LorroFenGotoMarket store the caller's delegate in a field, then call the
 * SDK. When a result reaches the callback component, it calls the matching Invoke method here,
 * which runs the stored delegate if there is one. Each field holds a single delegate, so a new
 * request replaces the callback of an earlier one that has not yet returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LorroFenSdkManager
{


    /**
     * native平台当前渠道sdk 
     */
    private ILorroFenSdk _curLorroFenSdk;

    public delegate void OnPlayVideoHandle();

    /// <summary>
    /// The success handle is only read in this class, so callers assign it directly. Both request
    /// methods overwrite the failure handle.
    /// </summary>
    public OnPlayVideoHandle OnPlayVideoSuccessHandle;
    public OnPlayVideoHandle OnPlayVideoFailedHandle;

    private float _startTime;


    public static bool ENABLE = true;
    //Callback
    private Action<int> _onCallback;
    private Action<string> _onIntersectCallback;
    private Action<int> _lorrofenSuccCallback;
    private Action<int> _yunbufaidCallback;
    private Action<int> _lorrofenVideoSuccCallback;
    private Action<string> _lorrofenCheckPayCallback;


    /// <summary>
    /// Custom values for video requests, passed through to the SDK's ShowVideo.
    /// </summary>
    public static int CUSTOM_ADDMONEY_TYPE = 0;
    public static int CUSTOM_REVIVE_TYPE = 2;
    public static int CUSTOM_FREEBIKE_TYPE = 3;
    public static int CUSTOM_LUCKY_TYPE = 4;


    /// <summary>
    /// Interstitial custom values. INTERSECT_CUSTOM_EXIT also makes InvokeYunbufailCallback quit
    /// the application.
    /// </summary>
    public static int INTERSECT_CUSTOM_EXIT = 1;
    public static int INTERSECT_CUSTOM_FIRST = 2;
    public static int INTERSECT_CUSTOM_STARTLEVEL = 3;
    public static int INTERSECT_CUSTOM_PAUSE = 4;
    public static int INTERSECT_CUSTOM_ENDLEVEL = 5;


    private string evenType = string.Empty;



    private Dictionary<int, float> _mapIntesectTime = new Dictionary<int, float>();

    #region 设置instance实例和线程安全的索引器

    private static LorroFenSdkManager _instace = null;
    private static readonly object _lock = new object();

    public static LorroFenSdkManager Instance
    {
        get
        {
            // Double-checked locking: the outer check avoids taking the lock once the instance
            // exists. The inner check stops two threads that both saw null from building two
            // instances. Init runs inside the lock, so the SDK and the GlobalA object are created
            // once.
            if (_instace == null)
            {
                lock (_lock)
                {
                    if (_instace == null)
                    {
                        _instace = new LorroFenSdkManager();
                        _instace.Init();
                    }
                }
            }
            return _instace;
        }
    }
    #endregion


    public LorroFenSdkManager()
    {

    }

    public void Build()
    {

    }

    /**
     * Sdk 初始化
     */
    private void Init()
    {
        // Results can only be received after something has touched Instance, because the receiving
        // GameObject is created here. DontDestroyOnLoad keeps it alive across scene loads, which
        // OpenFromNotifyCallBack relies on when it checks the active scene.
        _startTime = Time.time;

        _curLorroFenSdk = new LorroFenSdk();
        _curLorroFenSdk.Init();

        var go = new GameObject("GlobalA");
        UnityEngine.Object.DontDestroyOnLoad(go);
        go.AddComponent<LorroFenSdkCallback>();
    }

    /**
	 * 当前渠道SDK
	 */
    public ILorroFenSdk CurLorroFenSdk
    {
        get { return _curLorroFenSdk; }
        set { _curLorroFenSdk = value; }
    }

    /// <summary>
    ///	成功回调函数
    /// </summary>
    public void InvokeLorrofenSuccCallback(int customVal, int type = 0)
    {
        // The type parameter is ignored; only customVal reaches the delegate.
        if (_lorrofenSuccCallback != null)
        {
            _lorrofenSuccCallback(customVal);
        }
    }

    public void InvokeYunbufailCallback(int customVal){
        if(_yunbufaidCallback != null){
            _yunbufaidCallback(customVal);
        }
        // The delegate runs first, then a value of 1 quits the application.
        if(customVal == INTERSECT_CUSTOM_EXIT){
            Application.Quit();
        }
    }

    /// <summary>
    ///	广告播放完毕回调函数
    /// </summary>
    public void InvokeVedioCallback(int customVal)
    {
        if(customVal == CUSTOM_ADDMONEY_TYPE){

        }
        if (_onCallback != null)
        {
            _onCallback(customVal);
        }
    }

    /// <summary>
    /// This is the target of VedioPlayedCallback's successful results. The delegate stays
    /// registered after it runs, so a repeated result calls it again.
    /// </summary>
    public void InvokeVideoCallBack(int customVal){
        if(_lorrofenVideoSuccCallback != null){
            _lorrofenVideoSuccCallback(customVal);
        }
    }

    /**
     * 插屏成功执行回调函数
     */
    public void InvokeIntersectCallback(string customVal)
    {
        if (_onIntersectCallback != null)
        {
            _onIntersectCallback(customVal);
        }
    }

    public void InvokeCheckPayCallback(string data)
    {
        if (_lorrofenCheckPayCallback != null)
        {
            _lorrofenCheckPayCallback(data);
        }
    }

    /// <summary>
    /// 检查支付,结果通过回调返回
    /// </summary>
    public void CheckPay(Action<string> data)
    {
        // The delegate is stored before the SDK call so the result is routed to this caller.
        _lorrofenCheckPayCallback = data;
        _curLorroFenSdk.CheckPay();
    }


    /// <summary>
    /// 视频播放
    /// </summary>
    /// <param name="customVal">传入的决定广告区块的值</param>
    public void PlayVideo(int customVal, Action<int> onFinish)
    {
        // Clears any failure handle left by PlayLorroFenVideo, so a failure of this video calls
        // nothing.
        _lorrofenVideoSuccCallback = onFinish;
        OnPlayVideoFailedHandle = null;
        _curLorroFenSdk.ShowVideo(customVal, "main");
    }

    /**
     * 去评价
     */
    public void LorroFenGotoMarket(Action<int> succ)
    {
        _lorrofenSuccCallback = succ;
        _curLorroFenSdk.GotoMarket();
    }

    /**
     * 播放调用视频方法的成功与失败
     */
    public void PlayLorroFenVideo(int customVal, string pageType, Action<int> succ = null, OnPlayVideoHandle failed = null)
    {
        // Both parameters default to null, so omitting succ clears an earlier success delegate
        // rather than keeping it.
        _lorrofenVideoSuccCallback = succ;
        OnPlayVideoFailedHandle = failed;
        _curLorroFenSdk.ShowVideo(customVal, pageType);
    }

    /**
	 * 插屏播放
	 */
    public void ShowInterstitial(string pageType)
    {
        // No delegate is registered here; InvokeIntersectCallback uses whatever
        // _onIntersectCallback already holds.
        _curLorroFenSdk.ShowInterstitial(pageType);
    }

    /// <summary>
    /// Called when ShowVideoCallBack receives the exact "succ" state.
    /// </summary>
    public void InvokePlayVideoSuccessCallBack()
    {
        if (OnPlayVideoSuccessHandle != null)
        {
            OnPlayVideoSuccessHandle();
        }
    }
    public void InvokePlayVideoFailedCallBack()
    {
        if (OnPlayVideoFailedHandle != null)
        {
            OnPlayVideoFailedHandle();
        }
    }
}
