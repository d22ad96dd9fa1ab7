/*
 * Drives the role-selection screen, reached through the main panel's start button, with clicks and
 * waits. The tests check the staged models, the role dot strip, the purchase and pack prompts, the
 * begin flow, the side buttons, the activity lookup and guide progress. Most tests set player or
 * settings state after boot and before the start press, because the screen reads that state when
 * it is shown. ShownRole and the dot check read the scene directly, so the screen must already be
 * open.
 */
using System.IO;
using EnumDataDef;
using UnityEngine;
using Xunit;

public class RushModTests
{
    /// <summary>
    /// The first child of the stage has a five-character prefix, so a child named Model2101 gives
    /// Substring(5) = "2101", which parses to 2101.
    /// </summary>
    static int ShownRole
    {
        get { return int.Parse(Engine.Find("IdleStage").transform.GetChild(0).name.Substring(5)); }
    }

    /// <summary>
    /// A dot counts as lit only when it has exactly one child and that child is active. The strip
    /// must hold one dot per RoleStateDic entry, and reopening the screen must not leave a second
    /// stage root.
    /// </summary>
    static void AssertOneStageAndOneDotPerRole_OneLit()
    {
        Transform list = Engine.Find("RushModPanel/RoleChoose/RoleList").transform;
        int lit = 0;
        for (int i = 0; i < list.childCount; i++)
        {
            Transform dot = list.GetChild(i);
            lit += dot.childCount == 1 && dot.GetChild(0).gameObject.activeSelf ? 1 : 0;
        }
        Assert.Equal(1, lit);
        Assert.Equal(DataCenter.Instance.RoleDataHandle.RoleStateDic.Count, list.childCount);
        Assert.Single(Engine.Roots, root => root.name == "IdleStage");
    }

    /// <summary>
    /// The role is set after boot and before the start press, so the screen opens on it.
    /// </summary>
    static void Open(int role = 1101)
    {
        Play.Boot();
        DataCenter.Instance.RoleDataHandle.curRoleID = role;
        Play.Click("MainPanel/StartBtn");
    }

    [Fact]
    public void Show_StagesTheRoleItsPetAndChanger_LightsItsDot_AndRegeneratesDailyNum()
    {
        Play.Boot();
        DataCenter.Instance.PetDataHandle.curPetId = 50001;
        Play.Player.IsThirdPassFirstWin = true;
        Play.Settings.TouShu = 0;
        Play.Click("MainPanel/StartBtn");
        foreach (string model in new[] { "Model1101", "Model50001", "Model1102" })
        {
            Assert.NotNull(Engine.Find("IdleStage/" + model));
        }
        AssertOneStageAndOneDotPerRole_OneLit();
        Assert.True(Play.Shown("CommonPanel"));
        // TouShu 0 hides this button, and the first-win flag is cleared on show while the panel
        // with ID 76 appears.
        Assert.False(Play.Shown("RushModPanel/TouShuBtn"));
        Assert.True(new RandomLogic().RandomArrayEffect(Play.Player.DailyNum));
        Assert.False(Play.Player.IsThirdPassFirstWin);
        Assert.Equal("76", Play.Text("FreeTwoPackagePanel/ID"));
    }

    [Fact]
    public void Browse_ArrowsWalkTheRolesInOrderAndWrap_AndTheRolesMoveOnByThemselvesUntilAPress()
    {
        Open();
        // After 5.1 seconds with no press, the display has moved on to 2101 but curRoleID stays
        // 1101, so the automatic advance changes only what is shown.
        Engine.Wait(5.1f);
        Assert.Equal(2101, ShownRole);
        Assert.Equal(1101, DataCenter.Instance.RoleDataHandle.curRoleID);
        // The order runs 5101, 1101, 2101: two left presses from 2101 wrap to 5101, and one right
        // press wraps back to 1101.
        Play.Click("RushModPanel/RoleChoose/LeftBtn");
        Play.Click("RushModPanel/RoleChoose/LeftBtn");
        Assert.Equal(5101, ShownRole);
        Play.Click("RushModPanel/RoleChoose/RightBtn");
        Assert.Equal(1101, ShownRole);
        // After an arrow press, 11 more seconds bring no change, so the press has stopped the
        // automatic advance.
        Engine.Wait(11f);
        Assert.Equal(1101, ShownRole);
    }

    [Fact]
    public void RoleButton_StrongerOpensCharacterPanel_AndHidesAtMaxLevel()
    {
        Open();
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        Assert.True(Play.Shown("CharacterPanel"));
        Assert.False(Play.Shown("RushModPanel"));

        Play.Boot();
        DataCenter.Instance.RoleDataHandle.RoleStateDic[1101] = RoleDataHandle.MaxLevel;
        Play.Click("MainPanel/StartBtn");
        Assert.False(Play.Shown("RushModPanel/RoleChoose/UpRolebtn"));
    }

    [Fact]
    public void RoleButton_GetAsksThePrice_AndConfirmingTakesItUnlocksAndListsTheRole()
    {
        Open(3101);
        // This grants exactly the 300 that the prompt asks for, so confirming leaves 0 of item
        // 10042, unlocks and lists the role, and swaps the button sprite.
        Play.Player.AllAdd(10042, 300);
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        Assert.Equal("是否花费<color=#3A5FCD>钻石300</color>购买该角色？", Play.Text("TipPanel/Text"));
        Play.Click("TipPanel/ConfirmBtn");
        Assert.Equal(0, Play.Prop(10042));
        Assert.True(DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(3101));
        Assert.Equal("角色3101 x1", Play.Text("GetPropPanel/List/Item0"));
        Assert.Equal("Image/RushModPanel/Strong", Play.Sprite("RushModPanel/RoleChoose/UpRolebtn"));
    }

    [Fact]
    public void RoleButton_ShortOfDiamondsOffersTheDiamondPack_ShortOfGoldSays_AndAPackOnlyRoleOpensItsPack()
    {
        Open(3101);
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        Play.Click("TipPanel/ConfirmBtn");
        // The pack panel appears only after one more frame, and the failed purchase leaves 3101
        // locked.
        Engine.Step(Play.Frame);
        Assert.Equal("85", Play.Text("FirePackagePanel/ID"));
        Assert.False(DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(3101));

        Open(4101);
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        Play.Click("TipPanel/ConfirmBtn");
        Engine.Step(Play.Frame);
        Assert.Equal("金币不足！", Play.Text("TipPanel/Text"));
        Play.Click("TipPanel/ConfirmBtn");
        Assert.False(Play.Shown("TipPanel"));

        Open(2101);
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        // For 2101 there is no price prompt: the button sets the gift state and opens the role
        // pack directly.
        Assert.Equal(GiftState.CharaterFeiFei, MonoSingleton<GiftManager>.Instance.giftState);
        Assert.Equal("66", Play.Text("RolePackagePanel/ID"));
    }

    [Fact]
    public void Begin_WithDropB0_SaysALockedRoleIsLocked_AndStartsAnUnlockedOneOnceItIsUsed()
    {
        Open(3101);
        // With DropB 0, begin on a locked role shows only the RoleUnlock message, with no cancel
        // button.
        Play.Settings.DropB = 0;
        Play.Click("RushModPanel/BeginBtn");
        Assert.Equal(UILanguage.RoleUnlock, Play.Text("TipPanel/Text"));
        Assert.False(Play.Shown("TipPanel/CancelBtn"));

        // Two left presses from 3101 reach 1101, and pressing its role button makes it current, so
        // begin then enters the select state.
        Play.Click("RushModPanel/RoleChoose/LeftBtn");
        Play.Click("RushModPanel/RoleChoose/LeftBtn");
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        Assert.Equal(1101, DataCenter.Instance.RoleDataHandle.curRoleID);
        Play.Click("RushModPanel/BeginBtn");
        Assert.IsType<GSSelect>(GameStateManager.Instance.pCurrentGS);
        Assert.False(Play.Shown("RushModPanel"));
    }

    [Fact]
    public void Begin_OffersAListedRolesPack_ElseALockedRolesPrice_ElseStarts()
    {
        Open(2101);
        Play.Click("RushModPanel/BeginBtn");
        Assert.Equal("66", Play.Text("RolePackagePanel/ID"));
        Play.Click("RolePackagePanel/CancelBtn");
        AssertOneStageAndOneDotPerRole_OneLit();

        Open(3101);
        // With goods ID 65 removed, 3101 gets no pack offer and falls through to the price prompt.
        Play.Player.GoodsIDList.Remove(65);
        Play.Click("RushModPanel/BeginBtn");
        Assert.False(Play.Shown("RolePackagePanel"));
        Assert.Equal("是否花费<color=#3A5FCD>钻石300</color>购买该角色？", Play.Text("TipPanel/Text"));

        Open();
        Play.Click("RushModPanel/BeginBtn");
        Assert.IsType<GSSelect>(GameStateManager.Instance.pCurrentGS);
    }

    [Fact]
    public void Buttons_OpenTheirPanels()
    {
        Open();
        // Shop and TouShu open over the screen, while the duty button hides it.
        Play.Click("RushModPanel/ListInfo/ShopBtn");
        Assert.True(Play.Shown("ShopPanel/Gift"));
        Assert.True(Play.Shown("RushModPanel"));
        Play.Click("RushModPanel/TouShuBtn");
        Assert.True(Play.Shown("TouShuPanel"));
        Play.Click("RushModPanel/ListInfo/DutyBtn");
        Assert.True(Play.Shown("TaskPanel/Day"));
        Assert.False(Play.Shown("TaskPanel/Achieve"));
        Assert.False(Play.Shown("RushModPanel"));

        Open();
        // Back destroys the stage, and starting again must rebuild exactly one.
        Play.Click("RushModPanel/BarInfo/BackBtn");
        Assert.True(Play.Shown("MainPanel"));
        Assert.False(Play.Shown("CommonPanel"));
        Assert.Null(Engine.Find("IdleStage"));
        Play.Click("MainPanel/StartBtn");
        AssertOneStageAndOneDotPerRole_OneLit();
    }

    [Fact]
    public void Activity_SaysItIsUpdatingUntilTheServerAnswers_ThenOpensARunningActivityOrSaysThereIsNone()
    {
        // The lookup reads this temporary file: "1, 3" is expected to open the activity panel, and
        // "1 5" to report that there is none. The finally block restores the default path.
        string file = Path.GetTempFileName();
        ActivityServer.FilePath = file;
        try
        {
            foreach (string running in new[] { "1, 3", "1 5" })
            {
                File.WriteAllText(file, running);
                Play.Boot();
                Engine.Click("MainPanel/StartBtn");
                Play.Click("RushModPanel/ListInfo/ActivtyBtn");
                // The first press only reports that it is updating, and the answer is used on the
                // second press.
                Assert.Equal("正在更新活动中...!", Play.Text("TipPanel/Text"));
                Play.Click("TipPanel/ConfirmBtn");
                Play.Click("RushModPanel/ListInfo/ActivtyBtn");
                Assert.Equal(running == "1, 3", Play.Shown("ActivityGamePanel"));
                Assert.Equal(running != "1, 3", Play.Shown("TipPanel") && Play.Text("TipPanel/Text") == "暂无最新活动!");
            }
        }
        finally
        {
            ActivityServer.FilePath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "ActivityServer.txt");
        }
    }

    [Fact]
    public void Guides11And18_StartOnShow_FollowTheirButton_AndRecordThemselves()
    {
        Play.Boot();
        // With group 2 at 1, guide 11 starts on show and is recorded after the role button is
        // pressed.
        Play.Player.GuideGroup[2] = 1;
        Play.Click("MainPanel/StartBtn");
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        Assert.Contains(11, Play.Player.FinishedGuides);

        Play.Boot();
        // With group 4 at 1, the pet button opens its panel and sets group 5 to 1.
        Play.Player.GuideGroup[4] = 1;
        Play.Click("MainPanel/StartBtn");
        Play.Click("RushModPanel/ListInfo/PetBtn");
        Assert.Equal(1, Play.Player.GuideGroup[5]);
        Assert.True(Play.Shown("PetPanel"));
    }

    [Fact]
    public void Guide14_FollowsTheArrowRoleAndBeginInOrder_OrSkipsToTheGameWhen3101IsOwned()
    {
        Play.Boot();
        Play.Player.GuideGroup[3] = 1;
        Play.Click("MainPanel/StartBtn");
        Play.Click("RushModPanel/RoleChoose/RightBtn");
        Play.Click("RushModPanel/RoleChoose/RightBtn");
        Assert.Equal(3101, ShownRole);
        Play.Click("RushModPanel/RoleChoose/UpRolebtn");
        // Cancelling the price prompt leaves group 4 at 0, and only the begin press advances it.
        Play.Click("TipPanel/CancelBtn");
        Assert.Equal(0, Play.Player.GuideGroup[4]);
        Play.Click("RushModPanel/BeginBtn");
        Assert.Equal(1, Play.Player.GuideGroup[4]);

        Play.Boot();
        Play.Player.GuideGroup[3] = 1;
        // Adding 3101 with count 0 is enough to own it, so the guide skips ahead: SuperQiangBought
        // becomes 1 and start enters the select state.
        Play.Player.AllAdd(3101, 0);
        Play.Click("MainPanel/StartBtn");
        Assert.Equal(1, Play.Player.SuperQiangBought);
        Assert.IsType<GSSelect>(GameStateManager.Instance.pCurrentGS);
    }
}
