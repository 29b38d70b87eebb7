/*
 * Runs the game's start-up and SDK flow outside Unity: loading FirstIn starts the SDK manager, the
 * Garage objects are rebuilt under the names that MainUtility and the label code look up, then
 * each SDK request and a notification message are fired and their results logged.
 */
#:project ../src/LorroFen.csproj
// Plays Unity's part and the game's buttons; the native SDK is the stand-in in stubs/ (it never pays).
using com.unity3d.player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.LoadScene("FirstIn");
new GameObject("FirstIn").AddComponent<FirstIn>();
SceneManager.LoadScene("Garage");
Text coins = new GameObject("CoinsText").AddComponent<Text>();
GameObject fiveStar = new GameObject("BtnFiveStar");
new GameObject("MainPanel");
new GameObject("Canvas").AddComponent<MainUtility>();

LorroFenSdkManager sdk = LorroFenSdkManager.Instance;
sdk.PlayLorroFenVideo(LorroFenSdkManager.CUSTOM_REVIVE_TYPE, "main", v => Debug.Log("video reward: " + v));
sdk.PlayVideo(LorroFenSdkManager.CUSTOM_LUCKY_TYPE, v => Debug.Log("video finished: " + v));
sdk.ShowInterstitial("pause");
sdk.LorroFenGotoMarket(v => Debug.Log("rating coins: " + v));
string paid = "none";
sdk.CheckPay(p => paid = p);
// paid keeps "none" unless CheckPay's callback has run by the time this line executes.
Debug.Log("paid product: " + paid);
UnityPlayer.UnitySendMessage("GlobalA", "OpenFromNotifyCallBack", "200");
Debug.Log("coins: " + coins.text + ", five-star button shown: " + fiveStar.activeSelf);
