/*
 * Drives the SDK manager the way the game does, through LorroFenSdkManager calls and messages sent
 * to GlobalA, with the activity behind UnityPlayer.currentActivity answering. The tests then check
 * coins, PlayerPrefs, toasts and callbacks. The helpers rebuild a scene in the game's order:
 * FirstIn first, then the named objects, with MainUtility added last so its Awake finds
 * BtnFiveStar. PlayerPrefs and the activity are static and shared by all tests, so each test reads
 * coin counts before acting and restores any activity field it changes.
 */
using System;
using System.IO;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SdkTests
{
    private static LorroFenSdkManager Sdk => LorroFenSdkManager.Instance;
    private static LorroFenActivity Native = UnityPlayer.currentActivity;

    private static void LoadFirstIn()
    {
        SceneManager.LoadScene("FirstIn");
        new GameObject("FirstIn").AddComponent<FirstIn>();
    }

    private static Text Load(string scene, bool mainPanel = true)
    {
        // FirstIn is loaded first so that GlobalA exists before the scene load;
        // StartAndNotificationInFirstIn expects it to survive that load.
        LoadFirstIn();
        SceneManager.LoadScene(scene);
        Text coins = new GameObject("CoinsText").AddComponent<Text>();
        new GameObject("BtnFiveStar");
        // With mainPanel false, this builds a level layout with Item-Triggers in place of
        // MainPanel.
        new GameObject(mainPanel ? "MainPanel" : "Item-Triggers").AddComponent<ItemManager>();
        new GameObject("Canvas").AddComponent<MainUtility>();
        return coins;
    }

    private static void Send(string methodName, string message)
    {
        UnityPlayer.UnitySendMessage("GlobalA", methodName, message);
    }

    [Fact]
    public void StartAndNotificationInFirstIn()
    {
        LoadFirstIn();
        Assert.NotNull(GameObject.Find("GlobalA").GetComponent<LorroFenSdkCallback>());
        int before = PlayerPrefs.GetInt("Coins");
        Send("OpenFromNotifyCallBack", "300");
        // The reward is sent while only FirstIn exists, and the test expects it on the Garage
        // label after loading, e.g. 0 saved coins shows "300".
        Assert.Equal((before + 300).ToString(), Load("Garage").text);
        Assert.NotNull(GameObject.Find("GlobalA"));
    }

    [Fact]
    public void RewardedVideo()
    {
        Load("Garage");
        int succ = 0, lucky = 0, failed = 0;
        bool shown = false;
        Sdk.OnPlayVideoSuccessHandle = () => shown = true;
        Sdk.PlayLorroFenVideo(LorroFenSdkManager.CUSTOM_REVIVE_TYPE, "main", v => succ = v, () => failed++);
        Sdk.PlayVideo(LorroFenSdkManager.CUSTOM_LUCKY_TYPE, v => lucky = v);
        Assert.Equal((2, 4, true, 0), (succ, lucky, shown, failed));
        // With VideoReady false, the activity sends only a failed ShowVideoCallBack, so the test
        // expects neither reward lambda to run, the failure handler to run once, and shown to stay
        // false.
        Native.VideoReady = shown = false;
        Sdk.PlayLorroFenVideo(LorroFenSdkManager.CUSTOM_REVIVE_TYPE, "main", v => succ = 0, () => failed++);
        Sdk.PlayVideo(LorroFenSdkManager.CUSTOM_LUCKY_TYPE, v => lucky = 0);
        // Restored at once, because every test shares Native.
        Native.VideoReady = true;
        Assert.Equal((2, 4, false, 1), (succ, lucky, shown, failed));
    }

    [Fact]
    public void RateTheGame()
    {
        Text coins = Load("Garage");
        int before = PlayerPrefs.GetInt("Coins"), succ = 0;
        Sdk.LorroFenGotoMarket(v => succ = v);
        Assert.Equal(1000, succ);
        Assert.Equal((before + 1000).ToString(), coins.text);
        // Find skips inactive objects, so null here means the five-star button was hidden.
        Assert.Null(GameObject.Find("BtnFiveStar"));
        Assert.Equal("获得1000金币", Native.Toasts[^1]);
    }

    [Fact]
    public void CheckPay()
    {
        Load("Garage");
        string paid = null;
        Sdk.CheckPay(p => paid = p);
        // While PaidProduct is null, the activity answers failed_, and the test expects the
        // callback to leave paid null.
        Assert.Null(paid);
        Native.PaidProduct = "vip";
        Sdk.CheckPay(p => paid = p);
        Native.PaidProduct = null;
        Assert.Equal("vip", paid);
    }

    [Fact]
    public void PaymentAndRedemptionCode()
    {
        Load("Garage");
        // A failed_ payment must not mark noads as owned; succ_noads should store 1 under noads
        // and show a toast.
        Send("PayCallBack", "failed_noads");
        Assert.Equal(0, PlayerPrefs.GetInt("noads"));
        Send("PayCallBack", "succ_noads");
        Assert.Equal((1, "支付成功"), (PlayerPrefs.GetInt("noads"), Native.Toasts[^1]));
        Send("UseRedemptionCodeCallbackSucc", "gift");
        Assert.Equal((1, "兑换成功"), (PlayerPrefs.GetInt("gift"), Native.Toasts[^1]));
    }

    [Theory]
    [InlineData("Garage", true)]
    [InlineData("Garage", false)]
    [InlineData("Level3", false)]
    public void Notification(string scene, bool mainPanel)
    {
        Text coins = Load(scene, mainPanel);
        int before = PlayerPrefs.GetInt("Coins");
        Send("OpenFromNotifyCallBack", "200");
        // The label is expected to update in all three layouts, including a level with no
        // MainPanel.
        Assert.Equal((before + 200).ToString(), coins.text);
    }

    [Fact]
    public void Interstitial()
    {
        Load("Garage");
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Debug.Log writes to Console here, so redirecting Console.Out captures the manager's log
        // line; the original writer is restored before the assertion.
        Console.SetOut(log);
        Sdk.ShowInterstitial("pause");
        Console.SetOut(console);
        Assert.Contains("sdk----------InterstitialPlayedCallback", log.ToString());
    }

    [Fact]
    public void Exit()
    {
        int quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        // Only the exit value is expected to reach Application.Quit, which raises quitting; the
        // pause value must not.
        Sdk.InvokeYunbufailCallback(LorroFenSdkManager.INTERSECT_CUSTOM_PAUSE);
        Sdk.InvokeYunbufailCallback(LorroFenSdkManager.INTERSECT_CUSTOM_EXIT);
        // Removed so that later tests calling Quit do not add to a counter from this test.
        Application.quitting -= quit;
        Assert.Equal(1, quits);
    }
}
