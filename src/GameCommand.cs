/*
 * Plays the voice that tells of buying a role, keeping one voice at a time.
 */
using UnityEngine;

public static class GameCommand
{
    private static AudioSource buyInfoVoice;

    /// <summary>The role's voice that tells of buying it.</summary>
    public static void PlayBuyInfoVoice(int roleId)
    {
        // The last voice is stopped first, so two roles' voices don't overlap.
        StopBuyInforVoice();
        buyInfoVoice = AudioManager.Instance.PlayAudio("BuyInfo_" + roleId, DataCenter.Instance.PlayerData.UICameraTrans, false, false);
    }

    public static void StopBuyInforVoice()
    {
        if (buyInfoVoice)
        {
            buyInfoVoice.Stop();
        }
    }
}
