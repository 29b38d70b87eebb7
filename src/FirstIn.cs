/*
 * Builds the SDK manager when the first scene starts; RewardFromIntent holds coins that
 * MainUtility grants later.
 */
using UnityEngine;

/**
 * 第一个场景的脚本, 启动sdk
 */
public class FirstIn : MonoBehaviour
{
    public static int RewardFromIntent = 0;

    private void Start()
    {
        LorroFenSdkManager.Instance.Build();
    }
}
