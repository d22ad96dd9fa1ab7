/*
 * Shows a free gift package for one shop row and grants it on the Sure click without any purchase.
 * SetStateData loads the row's sprites and picks the full-size or small layout from PackageType.
 * The first Sure click in each show grants the row's items, plays the reward effect and starts a
 * timer whose callback hides the panel. Each hide also advances the win-gift chain in GiftManager
 * one step, from bronze to silver to gold to the unfree gift.
 */
using System;using UnityEngine;using System.Collections;using System.Collections.Generic;using EnumDataDef;using UnityEngine.UI;

[UIAttribute("UIItemPanel/Layer2_X/Panel_FreePackage")]public class FreePackagePanel : UIBoxBase{
    
    /// <summary>
    /// Holds this panel's widgets, effect transforms, SureClick latch and current
    /// PackagePaymentInfo.
    /// </summary>
    GiftControlObject GConOB = new GiftControlObject();    
    
    //=============================================================================    
    // 基本函式    
    
    private void Update()    
    {        
        GConOB.TimeControl();        
    }    
    
    protected override void OnCreate()    
    {        
        base.OnCreate();        
        
        //背景        
        GConOB.GiftBG = this.GetElement<UIImage>("BG/BG2");        
        
        //按鈕        
        GConOB.SureBtn = this.GetElement<UIButton>("SureBtn");        
        // Only SureBtn is bound, since this layout has no cancel button. The timer started by Sure
        // is the only way this class hides itself.
        GConOB.SureBtn.OnBindEventClick(ButtonClick);         
        
        //圖片     
        GConOB.BGTitle = this.GetElement<UIImage>("BGTitle");        
        GConOB.InfoDetail = this.GetElement<UIImage>("InfoDetail");        
        GConOB.InfoDetail_small = this.GetElement<UIImage>("InfoDetail_small");        
        
        GConOB.AdInfo = this.GetElement<UIImage>("AdInfo");     
        
        GConOB.TXTID = this.GetElement<UIText>("ID");              
        
        GConOB.EffectTf = transform.Find("BG/Effect");        
        GConOB.EffectTf2 = transform.Find("BG/Effect2");        
        GConOB.EffectTf3 = transform.Find("BG/Effect3");           
        GConOB.EffectTf_Bg = transform.Find("BG/EffectBg");      
        GConOB.EffectTf_Btn = transform.Find("SureBtn/Effect");        
    }    
    
    protected override void OnShow()    
    {
    	AudioManager.Instance.PlayAudio("GiftUI", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
        OnShow_Init();        
    }    
    
    private void OnShow_Init()    
    {         
        GConOB.Init(this);
        
        // SureClick starts false on each show, so a reused panel can grant again.
        GConOB.SureClick = false;        
        GConOB.StartEffect();        
    }    
    
    protected override void OnHide()    
    {        
        GConOB.SureClick = false;           
        
        OnHide_Init();	    
    }    
    
    private void OnHide_Init ()    
    {         
        
        GConOB.StopEffect();
            
        
        // Each hide moves the chain one step: PassWinBronzeGift to PassWinSilverGift, silver to
        // PassWinGoldGift, and gold to PassWinUnFreeGift. Any other state is left as it is. The
        // step happens whether or not Sure was pressed.
        GiftState state = MonoSingleton<GiftManager>.Instance.giftState;        
        
        switch (state) 
        {	        
            case GiftState.PassWinBronzeGift:
            MonoSingleton<GiftManager>.Instance.ChangeGiftState(GiftState.PassWinSilverGift);
            break;	        
            
            
            case GiftState.PassWinSilverGift:
            MonoSingleton<GiftManager>.Instance.ChangeGiftState (GiftState.PassWinGoldGift);
            break;
            
            
            case GiftState.PassWinGoldGift:
            MonoSingleton<GiftManager>.Instance.ChangeGiftState (GiftState.PassWinUnFreeGift);
            break;        		        
            
            default:            
            break;        
        }        
    }    
    
    /// <summary>
    /// data must be a PackagePaymentInfo, or the as-cast yields null and reading ShopID throws.
    /// Unlike the paid panel, no purchase action or cost hint is set here.
    /// </summary>
    public override void SetStateData (object data, UIBoxBase box = null)    
    {        
        GConOB.ppInfo = data as PackagePaymentInfo;        
        int id = GConOB.ppInfo.ShopID;        
        
        GConOB.TXTID.SetText(id.ToString());        
        
        GConOB.GiftBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].baseMapId));        
        GConOB.BGTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].giftTitleId));        
        GConOB.AdInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].adInfo));        
        
        // Both detail images are hidden first. PackageType 0 then shows the full-size art at
        // org_pos, and any other value shows the _small art at small_pos.
        GConOB.InfoDetail.gameObject.SetActive(false);
        GConOB.InfoDetail_small.gameObject.SetActive(false);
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
    }    
    
    private void ButtonClick(GameObject go)    
    {        
        if(go.name.Equals ("SureBtn")) 
        {       
            // This latch allows one grant per show. Only OnShow_Init and OnHide clear it.
            if(!GConOB.SureClick)
            {
                GConOB.SureClick = true;
                AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans, false, false);        
                AudioManager.Instance.PlayAudio("UI_reward", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
                // The items are granted right away, below, while the hide waits for
                // GConOB.showTime.
                GConOB.ShowTime = Timer.CreateTimer (GConOB.showTime, ShowTimeAction, null);                
                GConOB.EffectTfID3 = GConOB.PlayGetEffect();
                FreePackageSendCoods();
            }
        } 
    }    

    public void ShowTimeAction(ParamTable pt)    
    {              
        Hide();        
    }        

    public void FreePackageSendCoods()
    {
		// A copy, so the override below affects only this grant and leaves the config row's
		// getItem unchanged for later readers.
		var dictionary = new Dictionary<int, int>(ConfigDataT<Shopdata>.dataMap[GConOB.ppInfo.ShopID].getItem);

        // When GameInSideAct_Function returns 0, item 10046 is granted with an amount of 0. The
        // key is written only if the bundle already contains it, in this copy of the shop row.
        if(SingletonNoMono<SystemCaller>.Instance.GameInSideAct_Function() == 0)
        {       
	        if(dictionary.ContainsKey(10046))
	        {	            
	            dictionary[10046] = 0;
	        }       		        
        }
    	
		
		PetDataHandle petData = DataCenter.Instance.PetDataHandle;                    
		PlayerData playerData = DataCenter.Instance.PlayerData;                                 
                         
		// Each key is an item ID and each value the amount added through AllAdd. When the override
		// applies, 10046 is added with an amount of 0.
		foreach (KeyValuePair<int, int> item in dictionary)		    
		playerData.AllAdd(item.Key, item.Value);                    
                   
		DataCenter.Instance.PlayerData = playerData;                    
		DataCenter.Instance.PetDataHandle = petData; 
    }       
}
