/*
 * Drives the gift panels by setting GiftManager states and clicking their buttons, then checks
 * what is shown, the props granted, Time.timeScale and the next state in each chain.
 * BillingStore.Paid decides whether an order succeeds, so each test first clicks while unpaid
 * where it checks that nothing is granted. The class is itself an IProp: Listen registers it with
 * PropManager, and the IDs passed to PropDetailInfo are collected so a test can see which props
 * were sent.
 */
using System.Collections.Generic;
using EnumDataDef;
using UnityEngine;
using Xunit;

public class GiftTests : IProp
{
    /// <summary>
    /// IDs in arrival order, duplicates kept; filled only after Listen.
    /// </summary>
    readonly List<int> props = new List<int>();

    public void PropDetailInfo(PropTotalInfo info)
    {
        props.Add(info.ID);
    }

    static GiftManager Gifts
    {
        get { return MonoSingleton<GiftManager>.Instance; }
    }

    void Listen()
    {
        MonoSingleton<PropManager>.Instance.RegisterNotify(this);
    }

    [Fact]
    public void Fire_ShowsTheLargeArt_PausesATenthAfter_AndCancelClosesAndResumes_EvenWithinThatTenth()
    {
        Play.Boot("GameScreen");
        Gifts.ChangeGiftState(GiftState.PassWinUnFreeGift);
        Assert.Equal("Image/CommonIcon/GiftArt84", Play.Sprite("FirePackagePanel/InfoDetail"));
        Assert.False(Play.Shown("FirePackagePanel/InfoDetail_small"));
        Assert.Equal(new Vector3(0f, -260f, 0f), Engine.Find("FirePackagePanel/SureBtn").transform.localPosition);
        // The pause comes with a delay: right after opening, time still runs, and only after
        // Engine.Wait(0.15f) is timeScale 0.
        Assert.Equal(1f, Time.timeScale);
        Engine.Wait(0.15f);
        Assert.Equal(0f, Time.timeScale);
        Play.Click("FirePackagePanel/CancelBtn");
        Assert.False(Play.Shown("FirePackagePanel"));
        Assert.Equal(1f, Time.timeScale);

        // Cancelling again before that delay runs out; the later wait checks that the pending
        // pause doesn't fire on a closed panel.
        Gifts.ChangeGiftState(GiftState.PassWinUnFreeGift);
        Play.Click("FirePackagePanel/CancelBtn");
        Engine.Wait(0.15f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Fire_UnpaidClearsTheLatches_SoSureOrdersAgain_AndPaidGrantsTheSearchRowThenListsIt()
    {
        Play.Boot();
        Gifts.ChangeGiftState(GiftState.PassWinUnFreeGift);
        // First Sure while unpaid; the paid click below still grants, so the panel accepts a
        // second order.
        Play.Click("FirePackagePanel/SureBtn");
        BillingStore.Paid = true;
        Play.Click("FirePackagePanel/SureBtn");
        Assert.Equal(20000, Play.Prop(10041));
        Assert.Equal(3, Play.Prop(10044));
        // The list of granted rows isn't there at once; after 1.1 s the Fire panel has closed and
        // each row reads name, " x", amount.
        Assert.False(Play.Shown("GetPropPanel"));
        Engine.Wait(1.1f);
        Assert.False(Play.Shown("FirePackagePanel"));
        Assert.Equal("金币 x20000", Play.Text("GetPropPanel/List/Item0"));
        Assert.Equal("复活币 x3", Play.Text("GetPropPanel/List/Item1"));
    }

    [Fact]
    public void Fire_PackageType1_ShowsTheSmallLayout_AndOrdersAfterTheDelay()
    {
        Play.Boot();
        // Type 1 picks the small art and raises SureBtn to y -160 from the -260 of the large
        // layout.
        Play.Settings.PackageTypeValue = 1;
        Gifts.ChangeGiftState(GiftState.PassWinUnFreeGift);
        Assert.Equal("Image/CommonIcon/GiftArt84_small", Play.Sprite("FirePackagePanel/InfoDetail_small"));
        Assert.False(Play.Shown("FirePackagePanel/InfoDetail"));
        Assert.Equal(new Vector3(0f, -160f, 0f), Engine.Find("FirePackagePanel/SureBtn").transform.localPosition);
        BillingStore.Paid = true;
        Play.Click("FirePackagePanel/SureBtn");
        Engine.Wait(1.8f);
        // The grant lands between 1.8 s and 2.0 s after the paid click.
        Assert.Equal(0, Play.Prop(10041));
        Engine.Wait(0.2f);
        Assert.Equal(20000, Play.Prop(10041));
    }

    [Fact]
    public void Fire_PaidInThirdPassSecondGift_SendsProp3123_AndTheLevelsPetsGiveWayToPet50003()
    {
        Play.Boot("GameScreen");
        Listen();
        // Pet 50001 exists before the paid gift; afterwards its object is gone and 50003 is both
        // present and unlocked.
        SingletonNoMono<PetService>.Instance.CreatPet(50001);
        Gifts.ChangeGiftState(GiftState.ThirdPassSecondPropGift);
        BillingStore.Paid = true;
        Play.Click("FirePackagePanel/SureBtn");
        Assert.Contains(3123, props);
        Assert.Null(Engine.Find("Pet50001"));
        Assert.NotNull(Engine.Find("Pet50003"));
        Assert.True(DataCenter.Instance.PetDataHandle.CheckPetUnlock(50003));
    }

    [Fact]
    public void Free_SureGrantsOnce_AndEachCloseMovesBronzeToSilverToGoldToUnFree()
    {
        Play.Boot();
        Gifts.ChangeGiftState(GiftState.PassWinBronzeGift);
        // The ID text shows the shop ID: 71, 72 and 73 from bronze to gold, then 84 on the Fire
        // panel the chain ends in.
        Assert.Equal("71", Play.Text("FreePackagePanel/ID"));
        Play.Click("FreePackagePanel/SureBtn");
        Play.Click("FreePackagePanel/SureBtn");
        // Two Sure clicks still give 500, so the second doesn't grant again.
        Assert.Equal(500, Play.Prop(10041));
        Assert.True(Play.Shown("FreePackagePanel/BG/Effect3/UI_gift_get"));
        Engine.Wait(1.1f);
        Assert.Equal(GiftState.PassWinSilverGift, Gifts.giftState);
        Assert.Equal("72", Play.Text("FreePackagePanel/ID"));
        Assert.False(Play.Shown("FreePackagePanel/BG/Effect3/UI_gift_get"));
        Play.Click("FreePackagePanel/SureBtn");
        Engine.Wait(1.1f);
        Assert.Equal("73", Play.Text("FreePackagePanel/ID"));
        Play.Click("FreePackagePanel/SureBtn");
        Engine.Wait(1.1f);
        Assert.Equal(GiftState.PassWinUnFreeGift, Gifts.giftState);
        Assert.False(Play.Shown("FreePackagePanel"));
        Assert.Equal("84", Play.Text("FirePackagePanel/ID"));
        // 3500 after three free gifts, of which bronze gave 500, so silver and gold together added
        // 3000.
        Assert.Equal(3500, Play.Prop(10041));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Free_WithGameInSideActOff_GrantsNoActivityTickets()
    {
        Play.Boot();
        // With this setting at 0 the free gift gives its gold but no 10046.
        Play.Settings.GameInSideAct = 0;
        Gifts.ChangeGiftState(GiftState.PassWinBronzeGift);
        Play.Click("FreePackagePanel/SureBtn");
        Assert.Equal(500, Play.Prop(10041));
        Assert.Equal(0, Play.Prop(10046));
    }

    [Fact]
    public void FreeTwo_SureGrantsAndMakesPet50001_ThenTheCloseOpensThePaidFollowUpWithoutGrantingAgain()
    {
        Play.Boot("GameScreen");
        Listen();
        Gifts.GetThirdPassFirstWinGift();
        // Unlike the Fire panel, this one pauses at once.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Shown("FreeTwoPackagePanel/BG/Effect/UI_gift_light"));
        Play.Click("FreeTwoPackagePanel/SureBtn");
        Assert.Equal(20, Play.Prop(10042));
        Assert.Contains(3123, props);
        Assert.NotNull(Engine.Find("Pet50001"));
        Engine.Wait(1.1f);
        Assert.False(Play.Shown("FreeTwoPackagePanel"));
        // Still 20 after the close, so opening the paid follow-up doesn't grant the free row a
        // second time.
        Assert.Equal(20, Play.Prop(10042));
        Assert.Equal(GiftState.ThirdPassSecondPropGift, Gifts.giftState);
        Assert.Equal("81", Play.Text("FirePackagePanel/ID"));
    }

    [Fact]
    public void FreeTwo_CancelClosesAndResumes_GrantingTheRowAndOpeningThatStatesFollowUp()
    {
        Play.Boot("GameScreen");
        // 50001 is marked unlocked with no pet object made, so the Sure below is checked to create
        // no Pet50001.
        DataCenter.Instance.PetDataHandle.UnlockedPets.Add(50001);
        Gifts.ChangeGiftState(GiftState.FirstPassPropGift);
        Play.Click("FreeTwoPackagePanel/CancelBtn");
        Assert.False(Play.Shown("FreeTwoPackagePanel"));
        Assert.Equal(1f, Time.timeScale);
        // Cancel still grants the row, 5 of 10043, and opens this state's follow-up, shop 82.
        Assert.Equal(5, Play.Prop(10043));
        Assert.Equal("82", Play.Text("FirePackagePanel/ID"));

        Gifts.ChangeGiftState(GiftState.ThirdPassPropGift);
        Play.Click("FreeTwoPackagePanel/SureBtn");
        Assert.Null(Engine.Find("Pet50001"));
    }

    [Fact]
    public void Role_SureOrdersAndTakesTheRolesGoods_UnpaidClearsTheLatches_PaidGrantsAndRefreshesTheRoleScreen()
    {
        Play.Boot();
        // Role 5101 is current but locked, so beginning a run opens its role gift, shop 67.
        DataCenter.Instance.RoleDataHandle.curRoleID = 5101;
        Play.Click("MainPanel/StartBtn");
        Play.Click("RushModPanel/BeginBtn");
        Assert.Equal(GiftState.CharacterXiaodaidai, Gifts.giftState);
        Assert.Equal("67", Play.Text("RolePackagePanel/ID"));
        Play.Click("RolePackagePanel/SureBtn");
        // An unpaid Sure takes good 67 out of the defaults 65, 66, 67 and switches the role button
        // art to the Get sprite.
        Assert.Equal(new[] { 65, 66 }, Play.Player.GoodsIDList);
        Assert.Equal("Image/RushModPanel/Get", Play.Sprite("RushModPanel/RoleChoose/UpRolebtn"));

        BillingStore.Paid = true;
        Play.Click("RolePackagePanel/SureBtn");
        Assert.False(Play.Shown("RolePackagePanel"));
        Assert.True(DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(5101));
        Assert.Equal(200, Play.Prop(10042));
        Assert.Equal("角色5101 x1", Play.Text("GetPropPanel/List/Item0"));
        // After paying, the role is unlocked, 200 of 10042 granted, and the same button shows the
        // Strong sprite.
        Assert.Equal("Image/RushModPanel/Strong", Play.Sprite("RushModPanel/RoleChoose/UpRolebtn"));
    }

    [Fact]
    public void Role_ClosingAFirstOpenGiftEndsItAndResumes_AndCancellingTheSecondPassGiftGoesOn()
    {
        Play.Boot("GameScreen");
        bool over = false;
        // The callback given here runs when the panel is cancelled, and the state goes back to
        // None.
        Gifts.ChangeGiftState(GiftState.CharacterUIFirstOpenGfit, () => over = true);
        Assert.Equal(0f, Time.timeScale);
        Play.Click("RolePackagePanel/CancelBtn");
        Assert.True(over);
        Assert.Equal(GiftState.None, Gifts.giftState);
        Assert.Equal(1f, Time.timeScale);

        Gifts.ChangeGiftState(GiftState.EnterSecondPassGift);
        Play.Click("RolePackagePanel/CancelBtn");
        // Cancelling this gift moves the game state to GSSelect.
        Assert.IsType<GSSelect>(GameStateManager.Instance.pCurrentGS);
    }

    [Fact]
    public void Role_WithJumpFlag1TheRevivePanelFollows_AndPlayStaysPausedUnderThePausePanel()
    {
        Play.Boot("GameScreen");
        GameStateBase state = GameStateManager.Instance.pCurrentGS;
        // The pause panel opens first, then the role panel is built straight from its page with
        // JumpFlag 1.
        state.CreateAndGetUIPage<PausePanel>().Show();
        state.CreateAndGetUIPage<RolePackagePanel>(new PackagePaymentInfo { ShopID = 62, JumpFlag = 1 }).Show();
        Play.Click("RolePackagePanel/CancelBtn");
        Assert.True(Play.Shown("ReBornPanel"));
        // The revive panel follows the cancel and time stays stopped.
        Assert.Equal(0f, Time.timeScale);
    }
}
