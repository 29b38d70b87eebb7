/*
 * A singleton created on first access that sends toast text to the current native SDK. It also
 * marks a delivered product as owned by storing 1 under its id in PlayerPrefs.
 */
using UnityEngine;

public class LorroFenAdManager
{
    private static LorroFenAdManager _instance = null;

    public static LorroFenAdManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LorroFenAdManager();
            }
            return _instance;
        }
    }

    /**
     * 原生toast提示
     */
    public void ShowToast(string msg)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.ShowToast(msg);
    }

    /**
     * 发放商品(支付成功或兑换码), 记为已拥有
     */
    public void DeliverProduct(string productId)
    {
        // Delivering the same id again rewrites 1, so a duplicate delivery changes nothing.
        PlayerPrefs.SetInt(productId, 1);
        PlayerPrefs.Save();
    }
}
