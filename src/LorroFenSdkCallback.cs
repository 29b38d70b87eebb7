/*
 * Receives string results from the platform SDK on a persistent component and turns them into game
 * effects or manager callbacks. Video, payment and check-pay results arrive as "status_value"
 * strings split on '_', where the status "succ" counts as success. Video, interstitial and
 * check-pay results are forwarded to LorroFenSdkManager.Instance, which runs the delegate stored
 * by the latest matching request. Rating, redemption, payment and notification results also change
 * saved coins, toasts or scene objects here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LorroFenSdkCallback : MonoBehaviour
{
    /// <summary>
    /// Status token shared by video, payment and check-pay results, compared exactly and
    /// case-sensitively.
    /// </summary>
    private const string VIDEO_PLAY_SUCCESS = "succ";

    private const string VIDEO_PLAY_FAILED = "failed";

    /// <summary>
    /// Holds the last successfully parsed video value and is written just before it is forwarded.
    /// </summary>
    private int _cus = 0;

    public void VedioPlayedCallback(string strCustomVal){
        Debug.Log("sdk----------VedioPlayedCallback");
        // Example: "succ_3" splits into ["succ","3"] and forwards 3. A string with no '_' or more
        // than one gives a length other than 2 and is dropped without a log. A non-numeric second
        // part makes int.Parse throw before anything is forwarded.
        string[] data = strCustomVal.Split('_');
        if(data.Length == 2){
            if(data[0].Equals(VIDEO_PLAY_SUCCESS)){
                _cus = int.Parse(data[1].Trim());
                LorroFenSdkManager.Instance.InvokeVideoCallBack(_cus);
            }
        }
    }

    public void GiftPlayedCallback(string strCustomVal){
    }
    public void InterstitialPlayedCallback(string strCustomVal){
        Debug.Log("sdk----------InterstitialPlayedCallback");
        // The raw string is passed on unparsed, unlike the video and payment results.
        LorroFenSdkManager.Instance.InvokeIntersectCallback(strCustomVal);
    }

    public void GotoMarketCallback(string data){
        Debug.Log("评价完毕");
        // The flag and the 1000-coin reward are written before the UI refresh, so later reads of
        // "Coins" see the new total. Save then flushes both keys.
        PlayerPrefs.SetInt("FiveStar",1);
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1000);
        LorroFenAdManager.Instance.ShowToast("获得1000金币");
        MainUtility.Instance.RefreshCoins();
        MainUtility.Instance._btnCheckFiveStar();
        PlayerPrefs.Save();
        // Reports the same 1000 to whichever delegate LorroFenGotoMarket last registered.
        LorroFenSdkManager.Instance.InvokeLorrofenSuccCallback(1000);
    }


    public void UseRedemptionCodeCallbackSucc(string data){
        // The whole data string is passed to DeliverProduct, whereas PayCallBack first strips the
        // status prefix.
        LorroFenAdManager.Instance.DeliverProduct(data);
        LorroFenAdManager.Instance.ShowToast("兑换成功");
    }

    public void UseRedemptionCodeCallbackFail(string data){
       
    }
    public void CheckPayCallBack(string result){
        Debug.Log("支付回调");
        // Only the part after '_' reaches the check-pay delegate. A result without exactly one '_'
        // produces neither the delegate call nor the failure log.
        string[] data = result.Split('_');
        if(data.Length == 2){
            if(data[0].Equals(VIDEO_PLAY_SUCCESS)){
                LorroFenSdkManager.Instance.InvokeCheckPayCallback(data[1]);
            }
            else{
                Debug.Log("支付失败!");
            }
        }
    }

    public void PayCallBack(string result){
        string[] data = result.Split('_');
        if(data.Length == 2){
            if(data[0].Equals(VIDEO_PLAY_SUCCESS)){
                LorroFenAdManager.Instance.DeliverProduct(data[1]);
                LorroFenAdManager.Instance.ShowToast("支付成功");
            }
            else{
                Debug.Log("支付失败!");
            }
        }
    }

    public void ShowVideoCallBack(string state) {
        // The state is compared whole, not split. Values other than the two tokens do nothing.
        if (state == VIDEO_PLAY_SUCCESS) {
            LorroFenSdkManager.Instance.InvokePlayVideoSuccessCallBack();
        }
        else if (state == VIDEO_PLAY_FAILED) {
            LorroFenSdkManager.Instance.InvokePlayVideoFailedCallBack();
        }
    }

    public void OpenFromNotifyCallBack(string code){
        Debug.Log("PushCallBack" + code);
        // In Garage the outcome depends on whether a MainPanel object exists. With it, the code is
        // passed to MainUtility and no coins are added here. Without it, the coins are added at
        // once. The first check is separate from the chain below, so the Garage-with-panel case
        // still falls through the later checks harmlessly.
        GameObject mainPanel = GameObject.Find("MainPanel");
        if (SceneManager.GetActiveScene().name == "Garage" && mainPanel != null) {
            GameObject.Find("Canvas").GetComponent<MainUtility>().ShowNotify(code);
        }
        if (SceneManager.GetActiveScene().name == "Garage" && mainPanel == null) {
            LorroFenAdManager.Instance.ShowToast("奖励" + code + "金币");
            // The code must be an integer string: "200" adds 200 to the stored Coins.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + int.Parse(code));
            PlayerPrefs.Save();
            GameObject.Find("Item-Triggers").GetComponent<ItemManager>().RefreshCoins();
        }
        else if(SceneManager.GetActiveScene().name.Contains("Level")){
            LorroFenAdManager.Instance.ShowToast("奖励" + code + "金币");
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + int.Parse(code));
            PlayerPrefs.Save();
            GameObject.Find("Item-Triggers").GetComponent<ItemManager>().RefreshCoins();
        }
        else if(SceneManager.GetActiveScene().name == "FirstIn"){
            Debug.Log("intent call back");
            // In this scene no coins are added yet. The amount is left in a static field for
            // FirstIn to read.
            FirstIn.RewardFromIntent = int.Parse(code);
        }
    }

}
