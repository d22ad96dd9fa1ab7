/*
 * Runs a role-selection screen. On each show it picks a role to display, adds one dot per role,
 * and renders that role with the current pet and the role's changer. A coroutine then steps to the
 * next role on a timer. OnshowRoleID is the shared state. Every navigation path changes it, then
 * calls UIImageDotListRefresh to set the dots and the multi-mode UpRolebtn, and then RoleRefresh
 * to rebuild the rendered figures. ButtonClick dispatches by GameObject name. BeginBtn may go
 * through a package panel or a purchase prompt before BeginGameCtl. OnHide resets OnshowRoleID and
 * releases the dots and the render unit.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnumDataDef;

/// <summary>
/// Implements IProp so PropManager can call PropDetailInfo while the panel is registered, which is
/// between OnShow and OnHide.
/// </summary>
public class RushModPanel : UIBoxBase,IProp
{
    /// <summary>
    /// Holds one dot per entry in RoleStateDic. RoleDisplayInit fills it and RoleDisplayRelease
    /// clears it. UIImageDotListRefresh matches dot i to the i-th entry of RoleStateDic in
    /// enumeration order, not to RoleIdList order.
    /// </summary>
    List<UIImageDot> roleList = new List<UIImageDot>();
    RenderIdleUnit IdlesUnit;
    private Animator charaAni;
    private Animator changerAni;
    private Animator petAni;

    GameObject roleDlg;
    UIImage usingImg;
    UIButtonDot UPRoleBtn;
    UIImage UPRoleImg;

    /// <summary>
    /// Role IDs taken from the RoleStateDic keys and sorted ascending in OnCreate. Arrow and timed
    /// navigation step through this order and wrap at both ends.
    /// </summary>
    List<int> RoleIdList;
    /// <summary>
    /// The role on display. It is separate from RoleDataHandle.curRoleID, which only changes
    /// through the Use mode of UpRolebtn. OnHide sets it back to 0.
    /// </summary>
    int OnshowRoleID;
    RawImage rawImage;
    RawImage ShadowRawImg;

    UIButton BeginBtn;
    UIButton RightBtn;
    UIButton LeftBtn;
    UIButton PetBtn;
    UIButton TouShuBtn;
    UIButton ActivtyBtn;

    /// <summary>
    /// The default of 3 seconds applies only until OnCreate overwrites it from GameGlobalData.
    /// </summary>
    private float ChangeRoleTime = 3;
    private int costTypeID;
    /// <summary>
    /// Set by OnSelectRoleClick_Right to the RoleIdList index of the role shown before each timed
    /// step. ChangeRole reads it to stop after the step that leaves the last index.
    /// </summary>
    private int GameRoleCurNum = 1;
    /// <summary>
    /// Stays 0 until the ActivityOnlineShow callback sets it to 1 or -1. ActivtyBtn shows a
    /// different panel or tip for each of these three values.
    /// </summary>
    private int ActivityOnlineFlag;
    /// <summary>
    /// Loop condition for ChangeRole. It is cleared by a manual arrow press or when the timed cycle
    /// reaches the end of the list.
    /// </summary>
    private bool autoChangeRole;

    protected override void OnCreate()
    {
        RoleIdList = new List<int>();
        rawImage = transform.Find("RoleChoose/RoleRawImg").GetComponent<RawImage>();
        ShadowRawImg = transform.Find("RoleChoose/ShadowRawImg").GetComponent<RawImage>();

        BeginBtn = GetElement<UIButton>("BeginBtn");
        BeginBtn.OnBindEventClick(ButtonClick);
        GetElement<UIButton>("BarInfo/BackBtn").OnBindEventClick(ButtonClick);
        PetBtn = GetElement<UIButton>("ListInfo/PetBtn");
        PetBtn.OnBindEventClick(ButtonClick);
        GetElement<UIButton>("ListInfo/RoleBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("ListInfo/AchieveBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("ListInfo/DutyBtn").OnBindEventClick(ButtonClick);
        GetElement<UIButton>("ListInfo/ShopBtn").OnBindEventClick(ButtonClick);
        ActivtyBtn = GetElement<UIButton>("ListInfo/ActivtyBtn");
        ActivtyBtn.OnBindEventClick(ButtonClick);
        LeftBtn = GetElement<UIButton>("RoleChoose/LeftBtn");
        RightBtn = GetElement<UIButton>("RoleChoose/RightBtn");
        LeftBtn.OnBindEventClick(ButtonClick);
        RightBtn.OnBindEventClick(ButtonClick);
        UPRoleBtn = GetElement<UIButtonDot>("RoleChoose/UpRolebtn");
        UPRoleBtn.OnBindEventClick(ButtonClick);
        UPRoleImg = GetElement<UIImage>("RoleChoose/UpRolebtn/Img");
        usingImg = GetElement<UIImage>("RoleChoose/useImg");
        roleDlg = transform.Find("RoleChoose/RoleList/Dlg0").gameObject;
        // Replaces the field default, so the seconds between timed role changes come from global
        // data.
        ChangeRoleTime = SingletonNoMono<GameGlobalData>.Instance.roleSelectChangeTimeUI;

        // Only the keys are collected. They are sorted below so navigation follows ascending role
        // ID whatever order the dictionary enumerates in.
        foreach(KeyValuePair<int,int> role in DataCenter.Instance.RoleDataHandle.RoleStateDic)
        {
            RoleIdList.Add(role.Key);
        }
        RoleIdList.Sort();

        // TouShuBtn is bound to its own handler instead of ButtonClick, so pressing it plays no
        // click sound.
        TouShuBtn=GetElement<UIButton>("TouShuBtn");
        TouShuBtn.OnBindEventClick(TouShuBtnClick);

    }
    void TouShuBtnClick(GameObject go)
    {
        if(go.name.Equals("TouShuBtn"))
        {
            ShowPanel<TouShuPanel>();
        }
    }
    

    /// <summary>
    /// This empty override replaces the base show animation with no animation.
    /// </summary>
    public override void PlayShowAnimation()
    {
       
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Resets the activity state on every show, so ActivtyBtn shows the first tip until the new
        // check completes.
        ActivityOnlineFlag = 0;
        {
            AudioManager.Instance.PlayAudio("UI_common_open", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
            AudioManager.Instance.PlayAudio("UI_main", DataCenter.Instance.PlayerData.UICameraTrans, true, false, EnumDataDef.AudioType.BgMusic);
        }
        RandomLogic randomLogic = new RandomLogic();
        // DailyNum is regenerated only when RandomArrayEffect rejects the stored value.
        if (!randomLogic.RandomArrayEffect(DataCenter.Instance.PlayerData.DailyNum))
        {
            DataCenter.Instance.PlayerData.DailyNum = randomLogic.RandomArray(52101, 52122, 8);
        }
        ShowPanel<CommonPanel>();
        // Must run before CheckGuideStep, because guide 14 computes its click count from
        // OnshowRoleID, and before ChangeRole starts stepping from it.
        RefreshOnShowRole();
        CheckGuideStep();
        StartCoroutine(ChangeRole());
        // Paired with UnRegisterNotify in OnHide.
        MonoSingleton<PropManager>.Instance.RegisterNotify(this);
        // The flag is cleared right after the gift is granted, so the gift is given only once per
        // flag set.
        if (DataCenter.Instance.PlayerData.IsThirdPassFirstWin)
        {
            MonoSingleton<GiftManager>.Instance.GetThirdPassFirstWinGift();
            DataCenter.Instance.PlayerData.IsThirdPassFirstWin = false;
        }
        if (SingletonNoMono<SystemCaller>.Instance.TouShu_Ctl() == 1)
            TouShuBtn.gameObject.SetActive(true);
        else
            TouShuBtn.gameObject.SetActive(false);

        ActivityOnlineShow();
    }

    /// <summary>
    /// Before guide 12 is finished, this shows the current role. After it, the loop picks the first
    /// locked role in ascending order whose ID is above OnshowRoleID, skipping 3101 and 4101.
    /// Because OnHide zeroes OnshowRoleID, the search starts from the lowest ID. For example, with
    /// sorted IDs 1101, 2101, 5101, where 1101 is unlocked and 2101 is locked, 2101 is shown.
    /// </summary>
    public void RefreshOnShowRole()
    {
        if (!DataCenter.Instance.PlayerData.FinishedGuides.Contains(12))
        {
             OnshowRoleID = DataCenter.Instance.RoleDataHandle.curRoleID;
        }
        else
        {
            for (int i = 0; i < RoleIdList.Count; i++)
            {
                if (RoleIdList[i] == 3101 || RoleIdList[i] == 4101)
                {
                    continue;
                }
                // The nested if has no braces, so the break happens only for a role that is both
                // locked and above OnshowRoleID.
                if (!DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(RoleIdList[i]))
                    if (RoleIdList[i] > OnshowRoleID)
                    {
                        OnshowRoleID = RoleIdList[i];
                        break;
                    }
            }
        }
        // Reached when every candidate is unlocked or skipped, so the search leaves OnshowRoleID
        // at 0. The display then falls back to the current role.
        if (OnshowRoleID == 0) 
        {
            OnshowRoleID = DataCenter.Instance.RoleDataHandle.curRoleID;
        }
        RoleDisplayInit();                
    }

    /// <summary>
    /// Starts at most one guide. The branches are tested in order on the GuideGroup flags, so the
    /// first branch that matches wins.
    /// </summary>
    void CheckGuideStep()
    {
        PlayerData PD = DataCenter.Instance.PlayerData;
        if (!PD.FinishedGuides.Contains(11) && PD.GuideGroup[2] != 0)
        {
            GuidStep11StartCharacter guide11 = new GuidStep11StartCharacter(UPRoleBtn);
            GuideManager.Instance.StartGuide(guide11);
        }
        else if(PD.GuideGroup[3] != 0 && PD.GuideGroup[4] == 0)
        {
            // When 3101 is locked, the guide walks the arrow buttons to it. When it is already
            // unlocked, the guide is skipped and the game goes straight to GSSelect.
            if (!DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(3101))
            {
                // Integer division turns the role ID into a step count from role 3101, e.g.
                // 5101/1000 - 3 = 2 presses of LeftBtn, 2101 gives -1, so one press of RightBtn.
                // This runs from OnShow after RefreshOnShowRole, so OnshowRoleID is the role on show.
                int startClick = OnshowRoleID / 1000 - 3;
                GuidStep14StartCharacter guide14;
                // A startClick of 0, shown for a role in the 3000 range, takes the RightBtn branch
                // with zero presses.
                if (startClick > 0)
                {
                    guide14 = new GuidStep14StartCharacter(LeftBtn,UPRoleBtn, BeginBtn,Mathf.Abs(startClick));
                }
                else
                {
                    guide14 = new GuidStep14StartCharacter(RightBtn, UPRoleBtn, BeginBtn, Mathf.Abs(startClick));
                }
                GuideManager.Instance.StartGuide(guide14);
            }
            else
            {
                PD.SuperQiangBought = 1;
                // Assigns the changed data back to DataCenter, the same way the other PlayerData
                // edits in this panel do.
                DataCenter.Instance.PlayerData = PD;
                GameStateManager.Instance.ChangeGS<GSSelect>();
            }
        }
        else if(PD.GuideGroup[4] != 0 && PD.GuideGroup[5] == 0)
        {
            GuidStep18StartPet guide18 = new GuidStep18StartPet(PetBtn);
            GuideManager.Instance.StartGuide(guide18);
        }
    }
    /// <summary>
    /// Zeroes GameRoleCurNum, adds dots named Dlg0 to DlgN-1 under roleDlg, and sets their
    /// highlight. It then creates a new RenderIdleUnit drawing into rawImage, whose texture the
    /// shadow image shares. RoleRefresh adds the figures to that unit.
    /// </summary>
    void RoleDisplayInit()
    {
        GameRoleCurNum = 0;
        for (int i = 0; i < DataCenter.Instance.RoleDataHandle.RoleStateDic.Count; i++)
        {
            roleList.Add(AddElement<UIImageDot>(roleDlg, string.Format("Dlg{0}", i)));
        }
        UIImageDotListRefresh();
        IdlesUnit = new RenderIdleUnit(rawImage);
        ShadowRawImg.texture = IdlesUnit.pTexture;
        RoleRefresh();
    }

   /// <summary>
   /// Waits one full interval before the first step. It then advances once per interval until a
   /// manual press or the end of the cycle clears autoChangeRole.
   /// </summary>
   IEnumerator ChangeRole()
    {
        autoChangeRole = true;
        yield return new WaitForSeconds(ChangeRoleTime);
        while (autoChangeRole)
        {
            OnSelectRoleClick_Right();
            // GameRoleCurNum holds the index before the step. With four roles and a start at index
            // 1, the steps go 1→2, 2→3, and 3→0, and the loop stops after that wrap to the first
            // role.
            if (GameRoleCurNum == DataCenter.Instance.RoleDataHandle.RoleStateDic.Count - 1)
            {
                autoChangeRole = false;
            }
            yield return new WaitForSeconds(ChangeRoleTime);
                   
        }
      
    }

    /// <summary>
    /// Highlights the dot of the shown role and sets UpRolebtn. It is Stronger for the current
    /// unlocked role, Using for an unlocked role that is not current, and Get for a locked role.
    /// </summary>
    public void UIImageDotListRefresh()
    {
        // Browsing leaves the current role as it is; only the Use button makes the shown role the
        // current one, and BeginGameCtl tests the unlock state of the current role.
        int i = 0;
        foreach (var role in DataCenter.Instance.RoleDataHandle.RoleStateDic)
        {
            if (role.Key == OnshowRoleID)
                roleList[i].ShowAndHide(true);
            else
                roleList[i].ShowAndHide(false);
            i++;
        }
        if (OnshowRoleID == DataCenter.Instance.RoleDataHandle.curRoleID &&
            DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(OnshowRoleID))
        {
            usingImg.gameObject.SetActive(true);
            UPRoleBtn.Refresh("Image/RushModPanel/Strong", UIButtonDotMode.Stronger);
        }
        else if(DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(OnshowRoleID))
        {
            usingImg.gameObject.SetActive(false);
            UPRoleBtn.Refresh("Image/RushModPanel/Use", UIButtonDotMode.Using);
        }
        else
        {
            usingImg.gameObject.SetActive(false);
            UPRoleBtn.Refresh("Image/RushModPanel/Get", UIButtonDotMode.Get);
        }
        // The button is re-enabled on every refresh because the max-level branch below may have
        // hidden it on an earlier call.
        UPRoleBtn.gameObject.SetActive(true);

        // At max level there is nothing to strengthen, so the mode becomes Using. The button is
        // also hidden when usingImg is visible, which means the role is current and unlocked.
        if (OnshowRoleID == DataCenter.Instance.RoleDataHandle.curRoleID &&
         DataCenter.Instance.RoleDataHandle.CheckIsLevelMax(OnshowRoleID))
        {
            UPRoleBtn.Refresh("Image/RushModPanel/Use", UIButtonDotMode.Using);
            if (usingImg.gameObject.activeSelf)
            {
                UPRoleBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A manual arrow press stops the buy voice and the timed cycle. The press wraps around: Left
    /// from index 0 shows the last role, and Right from the last index shows the first role.
    /// </summary>
    void OnSelectRoleClick(GameObject go)
    {
        GameCommand.StopBuyInforVoice();
        autoChangeRole = false;
        for (int i = 0, max = RoleIdList.Count; i < max; i++)
        {
            if (OnshowRoleID == RoleIdList[i])
            {
                if (go.name.Equals("LeftBtn"))
                {
                    OnshowRoleID = i > 0 ? RoleIdList[i-1] : RoleIdList[max - 1];
                }
                if (go.name.Equals("RightBtn"))
                {
                    OnshowRoleID = i < max -1 ? RoleIdList[i + 1] : RoleIdList[0];
                }
                break;
            }
        }      

        UIImageDotListRefresh();
        RoleRefresh();
    }
    /// <summary>
    /// Timed step, always to the right. It records the old index in GameRoleCurNum for ChangeRole's
    /// stop test, then refreshes the dots and the figures.
    /// </summary>
    void OnSelectRoleClick_Right()
    {
        for (int i = 0, max = RoleIdList.Count; i < max; i++)
        {
            if (OnshowRoleID == RoleIdList[i])
            {
                GameRoleCurNum = i;
                OnshowRoleID = i < max - 1 ? RoleIdList[i + 1] : RoleIdList[0];
                break;
            }
        }

        UIImageDotListRefresh();
        RoleRefresh();
    }

    /// <summary>
    /// Rebuilds the rendered scene from scratch for the shown role. It clears the existing figures,
    /// then adds the role, the current pet and the role's configured changer at fixed offsets.
    /// ShowTrigger fires only on the animators that AddIdle returned.
    /// </summary>
    void RoleRefresh()
    {
        GameCommand.PlayBuyInfoVoice(OnshowRoleID);
        IdlesUnit.ClearIdles(-1.15f);
        charaAni = IdlesUnit.AddIdle(OnshowRoleID, new Vector3(-0.58f, -0.27f, 0));
        if (charaAni != null)
        {
            charaAni.SetTrigger("ShowTrigger");
        }

        petAni = IdlesUnit.AddIdle(DataCenter.Instance.PetDataHandle.curPetId, new Vector3(-1.2f, 1.33f, 1.04f));
        if (petAni != null)
        {
            petAni.SetTrigger("ShowTrigger");
        }

        changerAni = IdlesUnit.AddIdle(ConfigDataT<RoleData>.dataMap[OnshowRoleID].changerId, new Vector3(0.3f, -0.13f, 3f));
        if (changerAni != null)
        {
            changerAni.SetTrigger("ShowTrigger");
        }
    }

    IEnumerator SetAni()
    {
        yield return new WaitForSeconds(0);
       
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Zeroing this makes the next RefreshOnShowRole search for a locked role from the lowest
        // ID again.
        OnshowRoleID = 0;
        GameCommand.StopBuyInforVoice();
        RoleDisplayRelease();
        MonoSingleton<PropManager>.Instance.UnRegisterNotify(this);
    }

    /// <summary>
    /// Handles every button except TouShuBtn. The open sound plays before the button name is
    /// checked.
    /// </summary>
    void ButtonClick(GameObject go)
    {
        {
            AudioManager.Instance.PlayAudio("UI_common_open", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
        }
        if (go.name.Equals("BeginBtn"))
        {
            // When DropB_Function returns 0, all package and purchase prompts are bypassed and the
            // game starts directly.
            if (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 0)
            {
                BeginGameCtl();
                return;
            }
            PackagePaymentInfo info = new PackagePaymentInfo();
            // For 2101, 3101 and 5101, a matching goods ID opens RolePackagePanel with that shop
            // ID and gift state instead of starting. Otherwise the game starts only when
            // RemindPurchaseChar opens no prompt. 4101 has no package branch, and any other role
            // starts at once.
            switch(OnshowRoleID)
            {
                case 2101:
                    if (DataCenter.Instance.PlayerData.GoodsIDList.Contains(66))
                    {
                        info.ShopID = 66;
                        MonoSingleton<GiftManager>.Instance.giftState = GiftState.CharaterFeiFei;
                        RolePackagePanel packPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RolePackagePanel>(info);
                        packPanel.Show();
                    }
                    else
                    {
                        if (!RemindPurchaseChar(2101))
                        {
                            BeginGameCtl();
                        }
                        return;
                    }
                    break;
                case 3101:
                    if (DataCenter.Instance.PlayerData.GoodsIDList.Contains(65))
                    {
                        info.ShopID = 65;
                        MonoSingleton<GiftManager>.Instance.giftState = GiftState.CharaterChaorenqiang;
                        RolePackagePanel packPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RolePackagePanel>(info);
                        packPanel.Show();
                    }
                    else
                    {
                        if (!RemindPurchaseChar(3101))
                        {
                            BeginGameCtl();
                        }
                        return;
                    }
                    break;
                case 4101:
                    if (!RemindPurchaseChar(4101))
                    {
                        BeginGameCtl();
                    }
                    return;
                case 5101:
                    if (DataCenter.Instance.PlayerData.GoodsIDList.Contains(67))
                    {
                        info.ShopID = 67;
                        MonoSingleton<GiftManager>.Instance.giftState = GiftState.CharacterXiaodaidai;
                        RolePackagePanel packPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RolePackagePanel>(info);
                        packPanel.Show();
                    }
                    else
                    {
                        if (!RemindPurchaseChar(5101))
                        {
                            BeginGameCtl();
                        }
                        return;
                    }
                    break;
                default:
                    BeginGameCtl();
                    break;
            }
        }
        else if (go.name.Equals("BackBtn"))
        {
            Hide();
            ShowPanel<MainPanel>();
        }
        else if (go.name.Equals("PetBtn"))
        {
            Hide();
            ShowPanel<PetPanel>();
        }
        else if (go.name.Equals("RoleBtn"))
        {
            Hide();
            ShowPanel<CharacterPanel>();
        }
        else if (go.name.Equals("AchieveBtn"))
        {
            Hide();
            TaskPanel mTask = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<TaskPanel>();
            if (mTask)
            {
                mTask.SetStateData(TaskState.Achieve);
                mTask.Show();
            }
        }
        else if (go.name.Equals("DutyBtn"))
        {
            Hide();
            TaskPanel mTask = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<TaskPanel>();
            if (mTask)
            {
                mTask.SetStateData(TaskState.Day);
                mTask.Show();
            }
        }
        else if (go.name.Equals("ShopBtn"))
        {
            // Unlike the other navigation buttons, ShopBtn opens the shop without hiding this
            // panel.
            ShowPanel<ShopPanel>(ShopPage.Gift);
        }
        else if (go.name.Equals("ActivtyBtn"))
        {
            if (ActivityOnlineFlag==0)
            {
                TipData tip = new TipData(TipType.Activity, "正在更新活动中...!");
                ShowPanel<TipPanel>(tip);
            }
            else if(ActivityOnlineFlag==1)
            {
                ShowPanel<ActivityGamePanel>();
            }
            else if(ActivityOnlineFlag == -1)
            {
                TipData ActivityTip = new TipData(TipType.Activity, "暂无最新活动!");
                ShowPanel<TipPanel>(ActivityTip);
            }
        
        }
        else if(go.name.Equals("LeftBtn"))
        {
            OnSelectRoleClick(go);
        }
        else if(go.name.Equals("RightBtn"))
        {
            OnSelectRoleClick(go);
        }
        else if(go.name.Equals("UpRolebtn"))
        {
            // Acts on the mode that UIImageDotListRefresh last set. Stronger opens CharacterPanel,
            // Get starts a purchase, and Using makes the shown role current.
            if(UPRoleBtn.ButtonMode == UIButtonDotMode.Stronger)
            {
                Hide();
                ShowPanel<CharacterPanel>();
            }
            else if(UPRoleBtn.ButtonMode == UIButtonDotMode.Get)
            {
                OnClickBuyRole();
            }
            else if(UPRoleBtn.ButtonMode == UIButtonDotMode.Using)
            {
                RoleDataHandle roleDataHandle = DataCenter.Instance.RoleDataHandle;
                roleDataHandle.curRoleID = OnshowRoleID;
                DataCenter.Instance.RoleDataHandle = roleDataHandle;
                // After curRoleID changes, this refresh turns the button to Stronger, or hides it
                // at max level, and shows usingImg.
                UIImageDotListRefresh();
            }
        }
     }
    /// <summary>
    /// ActivityOnlineFlag is set only when CheckActivityState calls back. It becomes 1 if any of
    /// activity indices 2, 0, 4 or 3 passes ActivityIndexControl, and -1 otherwise.
    /// </summary>
    void ActivityOnlineShow()
    {
        MonoSingleton<ActivityOnlineCtl>.Instance.CheckActivityState(() =>
        {
            if (DataCenter.Instance.PlayerData.ActivityIndexControl(2) || DataCenter.Instance.PlayerData.ActivityIndexControl(0) || DataCenter.Instance.PlayerData.ActivityIndexControl(4) || DataCenter.Instance.PlayerData.ActivityIndexControl(3))
            {
                ActivityOnlineFlag = 1;
            }
            else {
                ActivityOnlineFlag = -1;
            }
        }
        );
    }
    /// <summary>
    /// Returns true when the role is locked and a price prompt or gift UI was opened, which tells
    /// the caller not to start. The lock test uses charId but the cost is read for OnshowRoleID;
    /// ButtonClick passes the same ID as the switch value.
    /// </summary>
    bool RemindPurchaseChar(int charId)
    {
        //选择角色是否解锁
        if (!DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(charId))
        {
            // Stored in the field so that NoEnough2Pay, which runs later, knows which prop was
            // short.
            costTypeID = ConfigDataT<RoleData>.dataMap[OnshowRoleID].costType;
            // A costType of 0 means the role has no prop price, so the single-character gift UI
            // opens instead of a confirm tip.
            if (costTypeID != 0)
            {

                int costValue = ConfigDataT<RoleData>.dataMap[OnshowRoleID].costValue;
                StringBuilder strTip = new StringBuilder();
                strTip.AppendFormat("是否花费<color=#3A5FCD>{0}{1}</color>购买该角色？",
                    ConfigDataT<PropData>.dataMap[costTypeID].tips, costValue);
                TipData Tip = new TipData(TipType.ConfirmCancle, strTip.ToString());
                TipPanel tipPanel = ShowPanel<TipPanel>(Tip);
                tipPanel.OnTipConfirm = OnConfirmBuyRole;
            }
            else
            {
                MonoSingleton<GiftManager>.Instance.OpenSignleCharaGiftUI(OnshowRoleID);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same price prompt as RemindPurchaseChar but without the lock test. It is reached only in Get
    /// mode, which is set only for locked roles.
    /// </summary>
    void OnClickBuyRole()
    {
        costTypeID = ConfigDataT<RoleData>.dataMap[OnshowRoleID].costType;
        if (costTypeID != 0)
        {
           
            int costValue = ConfigDataT<RoleData>.dataMap[OnshowRoleID].costValue;
            StringBuilder strTip = new StringBuilder();
            strTip.AppendFormat("是否花费<color=#3A5FCD>{0}{1}</color>购买该角色？",
                ConfigDataT<PropData>.dataMap[costTypeID].tips, costValue);
            TipData Tip = new TipData(TipType.ConfirmCancle, strTip.ToString());
            TipPanel tipPanel = ShowPanel<TipPanel>(Tip);
            tipPanel.OnTipConfirm = OnConfirmBuyRole;
        }
        else
        {
            MonoSingleton<GiftManager>.Instance.OpenSignleCharaGiftUI(OnshowRoleID);
        }
    }

    /// <summary>
    /// MinusProp decides whether the price can be paid. On success AllAdd grants the shown role,
    /// the data is written back, the button is refreshed to its unlocked mode, and GetPropPanel
    /// shows one of the role.
    /// </summary>
    void OnConfirmBuyRole(GameObject go)
    {
        PlayerData tmpPdata = DataCenter.Instance.PlayerData;
        int costType = ConfigDataT<RoleData>.dataMap[OnshowRoleID].costType;
        int costValue = ConfigDataT<RoleData>.dataMap[OnshowRoleID].costValue;
        if (tmpPdata.MinusProp(costType, costValue))
        {
            RoleDataHandle roleDataHandle = DataCenter.Instance.RoleDataHandle;
            tmpPdata.AllAdd(OnshowRoleID, 0);
            DataCenter.Instance.RoleDataHandle = roleDataHandle;
            DataCenter.Instance.PlayerData = tmpPdata;
            UIImageDotListRefresh();
            Dictionary<int, int> propDic = new Dictionary<int, int>();
            propDic.Add(OnshowRoleID, 1);
            GetPropContextInfo ps = new GetPropContextInfo(propDic, "Image/DailyPanel/", "TitleCongratulationsGet");
            ShowPanel<GetPropPanel>(ps);
        }
        else
        {
            // Invoke with zero delay runs NoEnough2Pay through Unity's scheduler instead of inside
            // this confirm callback.
            Invoke("NoEnough2Pay", 0);
        }
    }

    /// <summary>
    /// Uses the costTypeID saved by the last price prompt. 10042 opens the shared shortage UI, and
    /// any other type shows a tip with that prop's configured name.
    /// </summary>
    void NoEnough2Pay()
    {
        if (costTypeID == 10042)
        {
            MonoSingleton<GiftManager>.Instance.DiamondAndGiftUnEnough();
        }
        else
        {
            StringBuilder strTip = new StringBuilder();
            strTip.AppendFormat("{0}不足！", ConfigDataT<PropData>.dataMap[costTypeID].name);
            TipData Tip = new TipData(TipType.Confirm, strTip.ToString());
            ShowPanel<TipPanel>(Tip);
        }
    }

    /// <summary>
    /// Undoes RoleDisplayInit and OnShow. It drops the dot references, hides the CommonPanel shown
    /// in OnShow, and releases the render unit when one was created.
    /// </summary>
    void RoleDisplayRelease()
    {
        roleList.Clear();
        HidePanel<CommonPanel>();
        if(IdlesUnit!=null)
        IdlesUnit.ReleaseSourse();
    }

    /// <summary>
    /// Enters GSSelect only when RoleDataHandle reports the current role unlocked. Otherwise it
    /// shows the role-unlock tip.
    /// </summary>
    public void BeginGameCtl()
    {
        if (DataCenter.Instance.RoleDataHandle.CheckRoleUnlock(DataCenter.Instance.RoleDataHandle.curRoleID))
        {
            GameStateManager.Instance.ChangeGS<GSSelect>();
        }
        else
        {
            TipData overTimeTip = new TipData(TipType.Confirm, UILanguage.RoleUnlock);
            ShowPanel<TipPanel>(overTimeTip);
        }
    }
    /// <summary>
    /// Only a notification with ID 3041 and sub-mode RoleAppear refreshes the dots and UpRolebtn.
    /// Every other prop change is ignored here.
    /// </summary>
    public void PropDetailInfo(PropTotalInfo val)
    {
        if (val.ID == 3041 && val.SubMode == GameOtherInfo.RoleAppear)
        {
            UIImageDotListRefresh();
        }
    }
}
