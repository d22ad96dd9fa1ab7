/*
 * Shows a purchasable role gift package and carries out its purchase. OnCreate stores the panel's
 * child elements in a shared GiftControlObject. SetStateData takes the package info, maps its shop
 * ID to a purchase action and loads the artwork. OnShow pauses the game scene and registers for
 * purchase callbacks. A confirm click only raises a flag, and Update places the order after a
 * configured delay. The success callback grants the configured items and opens follow-up panels.
 * OnHide resets the flags, resumes the game and unregisters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;


public class RolePackagePanel : UIBoxBase, IPurchase
{
    /// <summary>
    /// Unscaled seconds counted since the confirm click. Update compares it with PackageDelayTime
    /// when PackageType is 1.
    /// </summary>
    private float buyTime;
    /// <summary>
    /// Raised by ButtonClick on SureBtn. Update clears it before ordering, so each raise places at
    /// most one order.
    /// </summary>
    private bool sureClick;
    /// <summary>
    /// Holds the UI references, the click locks and the current package info that every method here
    /// reads or writes.
    /// </summary>
    private GiftControlObject GConOB = new GiftControlObject();
  	 
    public RolePackagePanel(){}
    

	protected override void OnCreate()
	{
		base.OnCreate();
        GConOB.GiftBG = GetElement<UIImage>("BG/BG2");

        GConOB.SureBtn = GetElement<UIButton>("SureBtn");
        // Both buttons share ButtonClick, which tells them apart by GameObject name, so renaming
        // "SureBtn" or "CancelBtn" silences that button.
        GConOB.SureBtn.OnBindEventClick(this.ButtonClick);

        GConOB.CancelBtn = GetElement<UIButton>("CancelBtn");
        GConOB.CancelBtn.OnBindEventClick(this.ButtonClick);

        GConOB.BGTitle = GetElement<UIImage>("BGTitle");
        GConOB.PayInfo = GetElement<UIImage>("PayInfo");

        GConOB.InfoDetail = GetElement<UIImage>("InfoDetail");
        GConOB.InfoDetail_small = GetElement<UIImage>("InfoDetail_small");
        GConOB.ButtonInfo = GetElement<UIImage>("SureBtn/Img");

        GConOB.TXTID = GetElement<UIText>("ID");
        GConOB.EffectTf = this.transform.Find("BG/Effect");
        GConOB.EffectTf2 = this.transform.Find("BG/Effect2");
        GConOB.EffectTf3 = this.transform.Find("BG/Effect3");
        GConOB.EffectTf_Btn = this.transform.Find("SureBtn/Effect");
        GConOB.EffectTf_Bg = this.transform.Find("BG/EffectBg");
        GConOB.LinquBtnSpace = GetElement<UIImage>("SureBtn/BtnSpace");
    }

	protected override void OnShow()
	{   
		base.OnShow();
		OnShow_Init();

		// The pause happens only in the GameScreen scene, and OnHide checks the same scene before
		// resuming.
		if (Application.loadedLevelName == "GameScreen")
		{            
			GameSceneManager.Instance.GameStop();
		}
		// Pairs with UnRegisterNotify in OnHide, so the panel is registered only while it is
		// shown.
		PurchaseManager.Instance.RegisterNotify(this);
    }
	
    //界面初始化
	void OnShow_Init()
	{
		SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "RolePackagePanel", "1");
        // The panel instance is reused, so the flags and locks left by an earlier show are cleared
        // here before the buttons can be pressed.
        GConOB.Init(this);
        buyTime = 0f;
        sureClick = false;
        GConOB.SureClick = false;
        GConOB.ButtonClickLock = false;
        GConOB.StartEffect();
        GConOB.PayInfoWithButtonControl();
    }

	protected override void OnHide()
	{
		base.OnHide();
        buyTime = 0f;
        sureClick = false;
        GConOB.SureClick = false;
        GConOB.ButtonClickLock = false;
        GConOB.StopEffect();
		MiscUIAnimationManager.Instance.StopEffect(GConOB.EffectTfID);

		if (Application.loadedLevelName == "GameScreen")
		{
   			// Resumes only when neither PausePanel nor ReBornPanel exists and is showing;
   			// otherwise the game is left stopped for that panel.
   			if (!(GameStateManager.Instance.pCurrentGS.GetUIPage<PausePanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<PausePanel>().pIsShow) &&
			    !(GameStateManager.Instance.pCurrentGS.GetUIPage<ReBornPanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<ReBornPanel>().pIsShow))
			{			
				GameSceneManager.Instance.GameContinue();
			}
		}

		PurchaseManager.Instance.UnRegisterNotify(this);

		// In the two first-open gift states, closing the panel also runs the gift manager's
		// completion callback.
		if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharacterUIFirstOpenGfit || 
            MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.PetUIFirstOpenGift)
		{
			MonoSingleton<GiftManager>.Instance.ExcuteGiftOverCallBack();
		}
	}

	private void Update()
	{
        // Runs every frame, whether or not a confirm click is pending.
        GConOB.TimeControl();
        if (sureClick)
        {
            buyTime += Time.unscaledDeltaTime;
            // With PackageType 1 and a delay of 2 seconds, the order goes out on the first frame
            // where buyTime reaches 2. With PackageType 0, it goes out on the next frame. For any
            // other type, the flag stays raised and nothing is ordered.
            if (buyTime >= SingletonNoMono<SystemCaller>.Instance.PackageDelayTime() && SingletonNoMono<SystemCaller>.Instance.PackageType() == 1)
            {
                sureClick = false;
                SureButtonClick();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
            {
                sureClick = false;
                SureButtonClick();
            }
        }
    }

    /*刷新UI状态*/
    public override void SetStateData(object data, UIBoxBase box = null)
    {
        // data must be a PackagePaymentInfo, because the `as` cast yields null otherwise and the
        // next line then throws.
        GConOB.ppInfo = data as PackagePaymentInfo;
        int shopID = GConOB.ppInfo.ShopID;
        GConOB.TXTID.SetText(shopID.ToString());
        // For example, shop 64 becomes PetPackage. An ID outside 61 to 68 leaves payAction as it
        // arrived, and onPurchaseSuccessed reacts only to the eight mapped actions.
        switch (shopID)
        {
            case 61:
                GConOB.ppInfo.payAction = EIAPAction.SuperDiamond;
                break;
            case 62:
                GConOB.ppInfo.payAction = EIAPAction.GGPackage;
                break;
            case 63:
                GConOB.ppInfo.payAction = EIAPAction.MonkeyPackage;
                break;
            case 64:
                GConOB.ppInfo.payAction = EIAPAction.PetPackage;
                break;
            case 65:
                GConOB.ppInfo.payAction = EIAPAction.SuperManPackage;
                break;
            case 66:
                GConOB.ppInfo.payAction = EIAPAction.FeiFeiPackage;
                break;
            case 67:
                GConOB.ppInfo.payAction = EIAPAction.StupidPackage;
                break;
            case 68:
                GConOB.ppInfo.payAction = EIAPAction.TeacherPackage;
                break;
        }
        // All three sprite paths come from the Shopdata row for this shop ID.
        GConOB.GiftBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[shopID].baseMapId));
        GConOB.BGTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[shopID].giftTitleId));
        GConOB.PayInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/ShopPanel/" + ConfigDataT<Shopdata>.dataMap[shopID].costHintId));

        // Both detail images are hidden first, so only the one chosen below is visible.
        GConOB.InfoDetail.gameObject.SetActive(false);
        GConOB.InfoDetail_small.gameObject.SetActive(false);
        // PackageType 0 uses the full button at org_pos with the large art. Any other type uses
        // the small button at small_pos with artId plus "_small".
        if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
            GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn");
            GConOB.SureBtn.SetPosition(GConOB.org_pos);
            GConOB.InfoDetail.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[shopID].artId));
            GConOB.InfoDetail.gameObject.SetActive(true);
        }
        else
        {
            GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn_small");
            GConOB.SureBtn.SetPosition(GConOB.small_pos);
            GConOB.InfoDetail_small.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[shopID].artId+"_small"));
            GConOB.InfoDetail_small.gameObject.SetActive(true);
        }
    }

    private void ButtonClick(GameObject go)
    {
        // The first click on either button takes the lock. It is released only by OnShow_Init,
        // OnHide or onPurchaseFailed, so later clicks before then do nothing.
        if (!GConOB.ButtonClickLock)
        {
            GConOB.ButtonClickLock = true;
            if (go.name.Equals("CancelBtn"))
            {
                AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
                // In the second-pass gift state, cancel hands over to the energy manager and does
                // not hide this panel.
                if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.EnterSecondPassGift)
                {
                    EnergyManager.Instance.EneryPassInfoAction();
                }
                else
                {
                    if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharaterFeiFei ||
                        MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharaterChaorenqiang||
                        MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharacterXiaodaidai)
                    {
                        // For the three character gift states, the rush-mode panel refreshes its
                        // shown role before this panel closes.
                        RushModPanel _RushModPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RushModPanel>();
                        _RushModPanel.RefreshOnShowRole();
                    }
                    // JumpFlag 1 sends the player on to ReBornPanel after the close.
                    if(GConOB.ppInfo.JumpFlag == 1)
                    {
                        this.Hide();
                        this.ShowPanel<ReBornPanel>();
                    }
                    else
                    {
                        this.Hide();
                    }
                      
                }
            }
            else if (go.name.Equals("SureBtn"))
            {
                // Only raises the flag, so that Update can apply the configured delay before
                // ordering.
                sureClick = true;
            }
        }
    }

    private void SureButtonClick()
    {
        // Guards against a second order. OnShow_Init, OnHide and onPurchaseFailed reset it.
        if (!GConOB.SureClick)
        {
            GConOB.SureClick = true;
            AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
            PurchaseManager.Instance.OrderItem((int)GConOB.ppInfo.payAction);

            if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharaterFeiFei ||
               MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharaterChaorenqiang ||
               MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharacterXiaodaidai)
            {
                // Each character gift state selects its role ID; for example, CharaterFeiFei
                // removes gift 2101. The order has already been placed when the gift is removed.
                int roleId = 0;
                if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharaterFeiFei)
                {
                    roleId = 2101;
                }
                else if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharaterChaorenqiang)
                {
                    roleId = 3101;
                }
                else if (MonoSingleton<GiftManager>.Instance.giftState == EnumDataDef.GiftState.CharacterXiaodaidai)
                {
                    roleId = 5101;
                }
                MonoSingleton<GiftManager>.Instance.RemoveRoleGift(roleId);
            }
        }
    }

    /// <summary>
    /// 得到礼包道具
    /// </summary>
    public void RolePackageSendCoods()
    {
        // A two-step lookup: the shop row's searchID names another Shopdata row, whose getItem
        // maps item ID to count. For example, a getItem of {1001: 3} leads to AllAdd(1001, 3).
        Dictionary<int, int> propinfo = ConfigDataT<Shopdata>.dataMap[
            ConfigDataT<Shopdata>.dataMap[GConOB.ppInfo.ShopID].searchID].getItem;

        PetDataHandle petdata = DataCenter.Instance.PetDataHandle;
        PlayerData playerdata = DataCenter.Instance.PlayerData;
        foreach (var item in propinfo)
        {
            playerdata.AllAdd(item.Key, item.Value);
        }
        // The same PlayerData and PetDataHandle objects read above are written back to DataCenter.
        DataCenter.Instance.PlayerData = playerdata;
        DataCenter.Instance.PetDataHandle = petdata;
    }

	#region IPurchase Members

    public void onPurchaseSuccessed(int type)
    {
        // Only the eight actions that SetStateData gives shops 61 to 68 are handled here. Any other
        // type, BigDiamond included, is ignored.
        switch ((EIAPAction)type)
        {
            case EIAPAction.SuperDiamond:
            case EIAPAction.GGPackage:
            case EIAPAction.MonkeyPackage:
            case EIAPAction.PetPackage:
            case EIAPAction.SuperManPackage:
            case EIAPAction.FeiFeiPackage:
            case EIAPAction.StupidPackage:
            case EIAPAction.TeacherPackage:
                // Hide runs first. Through OnHide it resumes the game, unregisters this panel and
                // clears the click flags; the items are granted after that.
                SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();
                Hide();
                AudioManager.Instance.PlayAudio("UI_reward", DataCenter.Instance.PlayerData.UICameraTrans, false, false, EnumDataDef.AudioType.Sound);
                
                RolePackageSendCoods();
                if (GConOB.ppInfo.JumpFlag == 1)
                {
                    this.ShowPanel<ReBornPanel>();
                }

                // The SuperMan, FeiFei and Stupid packs also show the role-appear prop detail.
                if((EIAPAction)type == EIAPAction.FeiFeiPackage || (EIAPAction)type == EIAPAction.StupidPackage || (EIAPAction)type == EIAPAction.SuperManPackage)
                {
                    PropTotalInfo info = new PropTotalInfo(3041, Vector3.zero, 0, EnumDataDef.GameOtherInfo.RoleAppear, 0);
                    MonoSingleton<PropManager>.Instance.PropDetailItem(info);
                }

                // The same two-step lookup as RolePackageSendCoods, passed to GetPropPanel to show
                // what was received.
                Dictionary<int, int> propinfo = ConfigDataT<Shopdata>.dataMap[ConfigDataT<Shopdata>.dataMap[GConOB.ppInfo.ShopID].searchID].getItem;
                GetPropContextInfo ctx = new GetPropContextInfo(propinfo, "Image/DailyPanel/", "TitleCongratulationsGet");
                this.ShowPanel<GetPropPanel>(ctx);

                break;
        }
    }
	/// <summary>
	/// Clears the timer and both locks so the player can try again. sureClick is already false,
	/// because Update cleared it before ordering.
	/// </summary>
	public void onPurchaseFailed()
	{
        buyTime = 0f;
        GConOB.SureClick = false;
        GConOB.ButtonClickLock = false;
    }

    #endregion
}
