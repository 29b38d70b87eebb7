/**
 * native平台渠道sdk接口
 */
public interface ILorroFenSdk
{
    /// <summary>
    /// Calls the game makes into the native platform SDK; LorroFenSdk forwards each one to the
    /// Android activity.
    /// </summary>
    void Init();

    void ShowVideo(int customVal, string pageType);

    void ShowInterstitial(string pageType);

    void GotoMarket();

    void CheckPay();

    void ShowToast(string msg);
}
