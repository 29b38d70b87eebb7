// Stand-in for the Android side: UnityPlayer, and the game's activity with the native ad, store and billing SDK behind it.
// Each call is answered as the native SDK does, through UnitySendMessage to "GlobalA". Billing answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static LorroFenActivity currentActivity = new LorroFenActivity();

        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            GameObject.Find(gameObjectName).SendMessage(methodName, message);
        }
    }

    public class LorroFenActivity
    {
        public bool VideoReady = true;
        public string PaidProduct;
        public List<string> Toasts = new List<string>();

        public void ShowVideo(int customVal, string pageType)
        {
            if (VideoReady)
            {
                UnityPlayer.UnitySendMessage("GlobalA", "VedioPlayedCallback", "succ_" + customVal);
            }
            UnityPlayer.UnitySendMessage("GlobalA", "ShowVideoCallBack", VideoReady ? "succ" : "failed");
        }

        public void ShowInterstitial(string pageType)
        {
            UnityPlayer.UnitySendMessage("GlobalA", "InterstitialPlayedCallback", pageType);
        }

        public void GotoMarket()
        {
            UnityPlayer.UnitySendMessage("GlobalA", "GotoMarketCallback", "");
        }

        // Only a test sets PaidProduct
        public void CheckPay()
        {
            UnityPlayer.UnitySendMessage("GlobalA", "CheckPayCallBack", PaidProduct == null ? "failed_" : "succ_" + PaidProduct);
        }

        public void ShowToast(string text)
        {
            Debug.Log("toast: " + text);
            Toasts.Add(text);
        }
    }
}
