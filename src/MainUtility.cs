/*
 * The script on the Garage scene's Canvas, registered as the static Instance. When it starts, it
 * grants any coins left in FirstIn.RewardFromIntent. It also keeps the CoinsText label matched to
 * the saved Coins count, and hides the five-star button once FiveStar is 1.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Garage场景 Canvas 上的脚本
 */
public class MainUtility : MonoBehaviour
{
    public static MainUtility Instance;

    private GameObject _btnFiveStar;

    private void Awake()
    {
        Instance = this;
        _btnFiveStar = GameObject.Find("BtnFiveStar");
    }

    private void Start()
    {
        if (FirstIn.RewardFromIntent > 0)
        {
            ShowNotify(FirstIn.RewardFromIntent.ToString());
            // Resetting the field grants the reward only once, even if the scene loads again.
            FirstIn.RewardFromIntent = 0;
        }
    }

    public void RefreshCoins()
    {
        GameObject.Find("CoinsText").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
    }

    public void _btnCheckFiveStar()
    {
        if (PlayerPrefs.GetInt("FiveStar") == 1)
        {
            _btnFiveStar.SetActive(false);
        }
    }

    /**
     * 通知奖励金币
     */
    public void ShowNotify(string code)
    {
        // A code of "200" adds 200 to the saved Coins; a code that is not a number makes int.Parse
        // throw before anything is saved.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + int.Parse(code));
        PlayerPrefs.Save();
        LorroFenAdManager.Instance.ShowToast("奖励" + code + "金币");
        RefreshCoins();
    }
}
