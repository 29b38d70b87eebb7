/*
 * Writes the saved Coins count into the CoinsText label of a level scene.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 关卡中 Item-Triggers 上的脚本
 */
public class ItemManager : MonoBehaviour
{
    public void RefreshCoins()
    {
        GameObject.Find("CoinsText").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
