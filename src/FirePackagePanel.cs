/*
 * Shows a paid gift package for one shop row and sells it through PurchaseManager. SetStateData
 * picks the purchase action from the shop ID and loads the row's sprites. A Sure click only raises
 * a flag, and Update turns that flag into one OrderItem call once the package type and delay allow
 * it. The panel gets purchase callbacks only between OnShow and OnHide, and onPurchaseSuccessed
 * grants the items, plays the reward effect and starts a timer that hides this panel and opens
 * GetPropPanel. In the GameScreen level the game is paused shortly after the panel shows and
 * resumed when it hides.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtobufProto;
using EnumDataDef;
using UnityEngine.UI;

[UIAttribute("UIItemPanel/Layer2_X/Panel_FirePackage")]
public class FirePackagePanel : UIBoxBase, IPurchase
{    
    //數值    
    //物件    
    private float buyTime;    
    /// <summary>
    /// Set by ButtonClick and consumed by Update, so the order is placed from the frame loop, not
    /// from the click handler. buyTime counts the unscaled seconds since the flag was raised and is
    /// reset on show, on hide and on a failed purchase.
    /// </summary>
    private bool sureClick;    
    
    /// <summary>
    /// Holds this panel's widget references, effect transforms, click latches and the current
    /// PackagePaymentInfo, shared by every method below.
    /// </summary>
    GiftControlObject GConOB = new GiftControlObject();    
    
    //=============================================================================    
    // 基本函式    
    
    protected override void OnCreate()    
    {        
        base.OnCreate();        
        
        //背景        
        GConOB.GiftBG = this.GetElement<UIImage>("BG/BG2");        
        
        //按鈕        
        GConOB.SureBtn = this.GetElement<UIButton>("SureBtn");        
        // Both buttons share ButtonClick, which tells them apart by GameObject name, so the names
        // SureBtn and CancelBtn must stay as they are in the prefab.
        GConOB.SureBtn.OnBindEventClick(ButtonClick);                
        
        GConOB.CancelBtn = this.GetElement<UIButton>("CancelBtn");        
        GConOB.CancelBtn.OnBindEventClick(ButtonClick);        
        
        GConOB.BGTitle = this.GetElement<UIImage>("BGTitle");        
        GConOB.PayInfo = this.GetElement<UIImage>("PayInfo");
        GConOB.AdInfo = this.GetElement<UIImage>("AdInfo");
        
        GConOB.ButtonInfo = this.GetElement<UIImage>("SureBtn/Img");
        
        GConOB.InfoDetail = this.GetElement<UIImage>("InfoDetail");        
        
        GConOB.InfoDetail_small = this.GetElement<UIImage>("InfoDetail_small");  
        
        GConOB.TXTID = this.GetElement<UIText>("ID");                
        
        GConOB.EffectTf = transform.Find("BG/Effect");        
        GConOB.EffectTf2 = transform.Find("BG/Effect2");        
        GConOB.EffectTf3 = transform.Find("BG/Effect3");           
        GConOB.EffectTf_Btn = transform.Find("SureBtn/Effect");
        GConOB.EffectTf_Bg = transform.Find("BG/EffectBg");      
        
        GConOB.LinquBtnSpace = this.GetElement<UIImage>("SureBtn/BtnSpace");        
    }    
    
    protected override void OnShow()    
    {        
        OnShow_Init();
        AudioManager.Instance.PlayAudio("GiftUI", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
        // Paired with UnRegisterNotify in OnHide, so onPurchaseSuccessed and onPurchaseFailed
        // reach this panel only while it is shown.
        PurchaseManager.Instance.RegisterNotify(this);
        // The coroutine runs on GameInterface, not on this panel. The level is paused 0.1 seconds
        // after the panel shows, measured in scaled time by WaitForSeconds, if it is still shown.
        GameInterface.Instance.StartCoroutine(GameStopAfter(0.1f)); 
    }     

    IEnumerator GameStopAfter(float delay)
     {
        yield return new WaitForSeconds(delay);
        // The pIsShow check skips the pause if the panel was hidden during the delay. The
        // coroutine belongs to GameInterface, so it still runs after this panel hides.
        if (Application.loadedLevelName == "GameScreen" && pIsShow)
        {
            GameSceneManager.Instance.GameStop();
        }
     }    
        
    private void OnShow_Init ()    
    {        
        SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop","FirePackagePanel","1"); 

        // The three click latches start false on each show, so a panel reused after an earlier
        // purchase or cancel accepts input again.
        GConOB.Init (this);        
        buyTime = 0;        
        sureClick = false;        
        GConOB.SureClick = false;	
        GConOB.ButtonClickLock = false;
        GConOB.StartEffect();        
        
        GConOB.PayInfoWithButtonControl();        
    }    
    
    protected override void OnHide()    
    {        
        buyTime = 0;        
        sureClick = false;              
        GConOB.SureClick = false;  
        GConOB.ButtonClickLock = false;
        GConOB.StopEffect();   
        // Resumes the game on every hide in GameScreen, including when the delayed pause never
        // ran.
        if (Application.loadedLevelName == "GameScreen")
        {
            GameSceneManager.Instance.GameContinue();
        }
        PurchaseManager.Instance.UnRegisterNotify(this);
    }    

    /// <summary>
    /// data must be a PackagePaymentInfo, or the as-cast yields null and reading ShopID throws.
    /// </summary>
    public override void SetStateData(object data, UIBoxBase box = null)    
    {        
        GConOB.ppInfo = data as PackagePaymentInfo;        
        int id = GConOB.ppInfo.ShopID;        
        GConOB.TXTID.SetText(id.ToString());        
        
        // Shop IDs 81 to 86 map one-to-one onto package purchase actions. Any other ID returns
        // here, so payAction keeps the value it came with and none of the sprites below are
        // loaded. The ID text has already been set.
        switch (id) 
		{		
		case 81:
			GConOB.ppInfo.payAction = EIAPAction.PetPackage;
			break;
		case 82:
			GConOB.ppInfo.payAction = EIAPAction.TeacherPackage;
			break;
		case 83:
		
			GConOB.ppInfo.payAction = EIAPAction.SuperManPackage;			
			break;
		case 84:
			
			GConOB.ppInfo.payAction = EIAPAction.GGPackage;
			break;
		case 85:
			
			GConOB.ppInfo.payAction = EIAPAction.BigDiamond;
			break;
		case 86:

			GConOB.ppInfo.payAction = EIAPAction.MonkeyPackage;
			break;
						
		default:						
			return;		
			
		}        

        GConOB.GiftBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].baseMapId));        
        GConOB.BGTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].giftTitleId));        
        GConOB.PayInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/ShopPanel/" + ConfigDataT<Shopdata>.dataMap[id].costHintId));        
        
        
        // Both detail images are hidden first, so only the one matching the package type is shown,
        // even when the panel is reused.
        GConOB.InfoDetail.gameObject.SetActive(false);
        GConOB.InfoDetail_small.gameObject.SetActive(false);
              
        // PackageType 0 uses the full-size button sprite, org_pos and the artId image. Any other
        // value uses the small button, small_pos and artId with _small appended.
        if(SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
        	GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn");
            GConOB.SureBtn.SetPosition(GConOB.org_pos);            

            GConOB.InfoDetail.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/"+ConfigDataT<Shopdata>.dataMap[id].artId));        
            GConOB.InfoDetail.gameObject.SetActive(true);              
        }
        else
        {
        	GConOB.SureBtn.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/packageNewBtn_small");
            GConOB.SureBtn.SetPosition(GConOB.small_pos);            

            GConOB.InfoDetail_small.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/"+ConfigDataT<Shopdata>.dataMap[id].artId+"_small"));        
            GConOB.InfoDetail_small.gameObject.SetActive(true);      
        }           
        GConOB.AdInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/"+ConfigDataT<Shopdata>.dataMap[id].adInfo));        
        
    }    
    
    private void ButtonClick(GameObject go)    
    {        
        // The first click on either button takes the lock, and later clicks do nothing until
        // OnShow_Init, OnHide or onPurchaseFailed releases it. Cancel hides at once, while Sure
        // only raises sureClick for Update.
        if(!GConOB.ButtonClickLock)
        {
            GConOB.ButtonClickLock = true;
            if (go.name.Equals ("CancelBtn"))        
            {            
                AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans, false, false);

                Hide();            
            }       
            else if (go.name.Equals ("SureBtn"))        
            {
                sureClick = true;
            }
        
        }
    }    
    
    private void SureButtonClick()    
    {        
        // A second guard around the order itself. onPurchaseFailed clears it so the player can try
        // again, while a success leaves it set until the next show or hide.
        if(!GConOB.SureClick)
        {
            GConOB.SureClick = true;
            AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
            // The order is identified by the int value of the payAction chosen in SetStateData.
            PurchaseManager.Instance.OrderItem((int)GConOB.ppInfo.payAction);							
        }                                    
    }    
    
    private void Update()    
    {        
        GConOB.TimeControl();        
        if(sureClick)        
        {            
            // Unscaled time is used so the delay keeps advancing regardless of Time.timeScale.
            buyTime += Time.unscaledDeltaTime;            
			// PackageType 1 waits for the delay: with a PackageDelayTime of 2, the order goes out
			// on the first frame in which buyTime reaches 2 seconds. PackageType 0 orders on the
			// next frame. For any other type sureClick stays set and buyTime keeps growing without
			// an order.
			if((buyTime >= (SingletonNoMono<SystemCaller>.Instance.PackageDelayTime())) && (SingletonNoMono<SystemCaller>.Instance.PackageType()==1))            
			{               
				sureClick = false;                            
				SureButtonClick();            
			}           
			else if(SingletonNoMono<SystemCaller>.Instance.PackageType()==0)
			{
				sureClick = false;                            
				SureButtonClick();            
			}
        }                         
    }    
    
    public void ShowTimeAction(ParamTable pt)    
    {       
        // Called by the timer started in onPurchaseSuccessed. propDictionary was filled by
        // GameFinishPackageSendCoods during that same call, so GetPropPanel lists what was
        // granted.
        Hide();
        GetPropContextInfo info = new GetPropContextInfo (GConOB.propDictionary, "Image/DailyPanel/", "TitleCongratulationsGet");            
        this.ShowPanel<GetPropPanel> (info);   
    }        

    public void GameFinishPackageSendCoods()                                  
    {                     
		// The items come from a second lookup. The row at this shop ID names another row through
		// searchID, and that row's getItem is both granted here and shown later.
		var dictionary = ConfigDataT<Shopdata>.dataMap[ConfigDataT<Shopdata>.dataMap[GConOB.ppInfo.ShopID].searchID].getItem; 
		GConOB.propDictionary = dictionary;             
             
             
		PetDataHandle petData = DataCenter.Instance.PetDataHandle;                     
		PlayerData playerData = DataCenter.Instance.PlayerData;                                  
                         
		// Each key is an item ID and each value the amount added through AllAdd.
		foreach (KeyValuePair<int, int> item in dictionary)
		    playerData.AllAdd(item.Key, item.Value);                     
                   
		DataCenter.Instance.PlayerData = playerData;                     
		DataCenter.Instance.PetDataHandle = petData;            
    }           
	
    #region IPurchase
    
    public void onPurchaseSuccessed(int type)    
    {
    	// Any of the six package actions takes this path, whichever one this panel ordered. Other
    	// types do nothing here but still reach the gift-state check below.
    	switch((EIAPAction)type)
    	{
    		case EIAPAction.PetPackage:
    		case EIAPAction.TeacherPackage:
    		case EIAPAction.SuperManPackage:
    		case EIAPAction.GGPackage:
    		case EIAPAction.BigDiamond:
    		case EIAPAction.MonkeyPackage:
            SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();    
    		AudioManager.Instance.PlayAudio("UI_reward", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
    		// The timer calls ShowTimeAction after GConOB.showTime. The grant below runs first,
    		// within this same call.
    		GConOB.ShowTime = Timer.CreateTimer(GConOB.showTime, ShowTimeAction, null);    
    		GConOB.EffectTfID3 = GConOB.PlayGetEffect();   
    		GameFinishPackageSendCoods();   
            MonoSingleton<PropManager>.Instance.PropDetailItem(new PropTotalInfo(3123, Vector3.zero, 0, GameOtherInfo.PropInfo));

    		break;
    		
    		default:
    		
    		break;
    	}
		
	    // Checked for every callback type. In ThirdPassSecondPropGift, all current pets are
	    // cleared and pet 50003 is created.
	    if(MonoSingleton<GiftManager>.Instance.giftState == GiftState.ThirdPassSecondPropGift)
		{
			
			SingletonNoMono<PetService>.Instance.ClearAllPets();
			SingletonNoMono<PetService>.Instance.CreatPet(50003);
		}
    } 
    
    private void AutoHide(ParamTable pt)    
    {        
		Hide();            
    }            
	
    public void onPurchaseFailed()    
    {             
        // Releases both latches so Sure can be pressed again. sureClick was already cleared by
        // Update when the order went out.
        buyTime = 0;             
        GConOB.SureClick = false;	
        GConOB.ButtonClickLock = false;
    }                
    #endregion    
}
