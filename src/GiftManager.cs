/*
 * Maps each gift state to a shop row and opens the matching panel in the current game state,
 * handing it a PackagePaymentInfo with that row. ChangeGiftState records the state and a single
 * pending callback. ExcuteGiftOverCallBack later resets the state to None and runs that callback.
 * The role table ties role ids to their role pack states, both to open a pack and to drop its shop
 * id from the player's offered goods.
 */
using System;
using System.Collections.Generic;
using EnumDataDef;

/// <summary>
/// Opens the gift that each gift state offers, and the paid follow-ups.
/// </summary>
public class GiftManager : MonoSingleton<GiftManager>
{
    /// <summary>The shop row that each gift state opens.</summary>
    private static readonly Dictionary<GiftState, int> StateShops = new Dictionary<GiftState, int>
    {
        { GiftState.PassWinBronzeGift, 71 },
        { GiftState.PassWinSilverGift, 72 },
        { GiftState.PassWinGoldGift, 73 },
        { GiftState.PassWinUnFreeGift, 84 },
        { GiftState.FirstPassPropGift, 74 },
        { GiftState.SecondPassPropGift, 75 },
        { GiftState.ThirdPassPropGift, 76 },
        { GiftState.FourthPassPropGift, 77 },
        { GiftState.ThirdPassSecondPropGift, 81 },
        { GiftState.EnterSecondPassGift, 68 },
        { GiftState.CharacterUIFirstOpenGfit, 62 },
        { GiftState.PetUIFirstOpenGift, 64 },
        { GiftState.CharaterFeiFei, 66 },
        { GiftState.CharaterChaorenqiang, 65 },
        { GiftState.CharacterXiaodaidai, 67 }
    };

    /// <summary>The role pack of each role that has one.</summary>
    private static readonly Dictionary<int, GiftState> RoleGifts = new Dictionary<int, GiftState>
    {
        { 2101, GiftState.CharaterFeiFei },
        { 3101, GiftState.CharaterChaorenqiang },
        { 5101, GiftState.CharacterXiaodaidai }
    };

    /// <summary>
    /// Stays at the opened state until ExcuteGiftOverCallBack sets it back to None.
    /// </summary>
    public GiftState giftState;
    private Action giftOverCallBack;

    /// <summary>
    /// Sets the state and opens its gift; overCallBack runs once when the gift is over.
    /// </summary>
    public void ChangeGiftState(GiftState state, Action overCallBack = null)
    {
        giftState = state;
        // A new call replaces any callback still pending, so the earlier opener's callback will
        // not run.
        giftOverCallBack = overCallBack;
        int shop;
        // A state with no row, such as None, opens nothing, but it has still replaced the state
        // and the callback.
        if (!StateShops.TryGetValue(state, out shop))
        {
            return;
        }
        // The state picks the panel. The three pass-win tiers use FreePackagePanel, the four pass
        // prop gifts use FreeTwoPackagePanel, and the unfree and third-pass second gifts use
        // FirePackagePanel. Every other state uses RolePackagePanel; for example, CharaterFeiFei
        // opens row 66 there.
        switch (state)
        {
            case GiftState.PassWinBronzeGift:
            case GiftState.PassWinSilverGift:
            case GiftState.PassWinGoldGift:
                OpenGift<FreePackagePanel>(shop);
                break;
            case GiftState.FirstPassPropGift:
            case GiftState.SecondPassPropGift:
            case GiftState.ThirdPassPropGift:
            case GiftState.FourthPassPropGift:
                OpenGift<FreeTwoPackagePanel>(shop);
                break;
            case GiftState.PassWinUnFreeGift:
            case GiftState.ThirdPassSecondPropGift:
                OpenGift<FirePackagePanel>(shop);
                break;
            default:
                OpenGift<RolePackagePanel>(shop);
                break;
        }
    }

    public void FirstPassPropSecondGift()
    {
        // Opened directly, so giftState and the pending callback stay as they were.
        OpenGift<FirePackagePanel>(82);
    }

    public void SecondPassPropSecondGift()
    {
        OpenGift<FirePackagePanel>(83);
    }

    public void ThirdPassSecondPropGift()
    {
        // Goes through ChangeGiftState, so the state is set and any pending callback is cleared.
        ChangeGiftState(GiftState.ThirdPassSecondPropGift);
    }

    public void FourthPassPropSecondGift()
    {
        OpenGift<FirePackagePanel>(86);
    }

    public void GetThirdPassFirstWinGift()
    {
        ChangeGiftState(GiftState.ThirdPassPropGift);
    }

    /// <summary>The diamond pack, offered when the player is short of diamonds.</summary>
    public void DiamondAndGiftUnEnough()
    {
        OpenGift<FirePackagePanel>(85);
    }

    public void OpenSignleCharaGiftUI(int roleId)
    {
        GiftState state;
        if (RoleGifts.TryGetValue(roleId, out state))
        {
            ChangeGiftState(state);
        }
    }

    /// <summary>The role's pack is no longer offered.</summary>
    public void RemoveRoleGift(int roleId)
    {
        GiftState state;
        if (RoleGifts.TryGetValue(roleId, out state))
        {
            PlayerData playerData = DataCenter.Instance.PlayerData;
            // For role 2101 the state is CharaterFeiFei with row 66, so 66 leaves the default list
            // {65, 66, 67}.
            playerData.GoodsIDList.Remove(StateShops[state]);
            // Assigning back is what writes the save.
            DataCenter.Instance.PlayerData = playerData;
        }
    }

    /// <summary>The gift is over: the state goes back to none and the opener's callback runs once.</summary>
    public void ExcuteGiftOverCallBack()
    {
        giftState = GiftState.None;
        // The callback is cleared before it runs, so a callback that opens another gift keeps that
        // gift's new callback.
        Action callBack = giftOverCallBack;
        giftOverCallBack = null;
        if (callBack != null)
        {
            callBack();
        }
    }

    private void OpenGift<T>(int shop) where T : UIBoxBase
    {
        PackagePaymentInfo info = new PackagePaymentInfo();
        info.ShopID = shop;
        // CreateAndGetUIPage reuses the state's page of this type and hands info to SetStateData
        // before it shows.
        GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>(info).Show();
    }
}
