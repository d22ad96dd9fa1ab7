/*
 * Shows a second gift package that the player receives whether they press Sure or close the panel.
 * SetStateData loads the shop row's sprites and starts the effects. Sure grants the row at once
 * and starts a timer that hides the panel, while Cancel hides without granting. OnHide grants the
 * row if Sure has not, moves GiftManager from the current pass-prop gift state to its follow-up
 * gift, and only then clears the SureClick latch that decided the grant. In the GameScreen level
 * the game pauses as soon as the panel shows and resumes when it hides.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtobufProto;
using EnumDataDef;
using UnityEngine.UI;

[UIAttribute("UIItemPanel/Layer2_X/Panel_FreeTwoPackage")]
public class FreeTwoPackagePanel : UIBoxBase
{    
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
        // Both buttons share ButtonClick, which tells them apart by GameObject name.
        GConOB.SureBtn.OnBindEventClick(ButtonClick);        
        
        GConOB.CancelBtn = this.GetElement<UIButton>("CancelBtn");
        GConOB.CancelBtn.OnBindEventClick(ButtonClick);
                
        //圖片        
        GConOB.BGTitle = this.GetElement<UIImage>("BGTitle");        
        GConOB.PayInfo = this.GetElement<UIImage>("PayInfo");        
        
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

        // Here the pause happens at once on show, with no delay or visibility check, and
        // GameContinue in OnHide matches it.
        if (Application.loadedLevelName == "GameScreen")
        {
            GameSceneManager.Instance.GameStop();
        }        
        
    }    
    
    private void OnShow_Init()    
    {        
        // Effects are not started here but at the end of SetStateData, once the sprites are
        // loaded.
        GConOB.Init(this);
        
        GConOB.SureClick = false;        
    }    
    
    protected override void OnHide()    
    {        
        if (Application.loadedLevelName == "GameScreen")
        {
            GameSceneManager.Instance.GameContinue();
        }           
            
        OnHide_Init();             
        
        // Cleared only after OnHide_Init has read it, so the grant-on-hide check still sees
        // whether Sure granted during this show.
        GConOB.SureClick = false;           
    }    
    
    private void OnHide_Init ()    
    {        
        GConOB.StopEffect();
        
        // Grants the row on a hide that Sure has not granted already, whatever closed the panel,
        // and before the gift state changes, because the state is read afterwards.
        if (!GConOB.SureClick)
            GameFinishPackageSendCoods();
        
        // Each of the four pass-prop states hands over to its follow-up gift through its own
        // GiftManager call, and any other state is left unchanged. For example, ThirdPassPropGift
        // leads to a call of ThirdPassSecondPropGift.
        if (MonoSingleton<GiftManager>.Instance.giftState == GiftState.SecondPassPropGift)        
        {             
            MonoSingleton<GiftManager>.Instance.SecondPassPropSecondGift();        
        }        
        else if (MonoSingleton<GiftManager>.Instance.giftState == GiftState.ThirdPassPropGift)        
        {             
            MonoSingleton<GiftManager>.Instance.ThirdPassSecondPropGift();        
        }        
        else if (MonoSingleton<GiftManager>.Instance.giftState == GiftState.FourthPassPropGift)        
        {            
            MonoSingleton<GiftManager>.Instance.FourthPassPropSecondGift();        
        }        
        else if (MonoSingleton<GiftManager>.Instance.giftState == GiftState.FirstPassPropGift)        
        {            
            MonoSingleton<GiftManager>.Instance.FirstPassPropSecondGift();        
        }                            
    }    
    
    public void ShowTimeAction(ParamTable pt)    
    {        
        Hide();        
    }   
    
    /// <summary>
    /// Grants getItem from the row at ShopID directly, without the searchID lookup used by the paid
    /// panel and without the pet step in FreePackageSendCoods.
    /// </summary>
    public void GameFinishPackageSendCoods()                                  
    {                     
		var dictionary = ConfigDataT<Shopdata>.dataMap[GConOB.ppInfo.ShopID].getItem; 
             
             
		PetDataHandle petData = DataCenter.Instance.PetDataHandle;                     
		PlayerData playerData = DataCenter.Instance.PlayerData;                                  
                         
		foreach (KeyValuePair<int, int> item in dictionary)
		    playerData.AllAdd(item.Key, item.Value);                     
                   
		DataCenter.Instance.PlayerData = playerData;                     
		DataCenter.Instance.PetDataHandle = petData;            
    }         
    
    /// <summary>
    /// data must be a PackagePaymentInfo, or the as-cast yields null and reading ShopID throws.
    /// </summary>
    public override void SetStateData (object data, UIBoxBase box = null)    
    {        
        GConOB.ppInfo = data as PackagePaymentInfo;        
        int id = GConOB.ppInfo.ShopID;        
        
        GConOB.TXTID.SetText(id.ToString());        
        
        GConOB.GiftBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].baseMapId));        
        GConOB.BGTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/" + ConfigDataT<Shopdata>.dataMap[id].giftTitleId));        
        // PayInfo loads the row's cost hint from Image/ShopPanel, the same folder the paid panel
        // uses.
        GConOB.PayInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/ShopPanel/" + ConfigDataT<Shopdata>.dataMap[id].costHintId));        

        GConOB.InfoDetail.gameObject.SetActive(false);
        GConOB.InfoDetail_small.gameObject.SetActive(false);
        
        // PackageType 0 shows the full-size button and art at org_pos. Any other value shows the
        // _small variants at small_pos.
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
        
        // Effects start only after a shop row has been applied, and OnHide_Init stops them.
        GConOB.StartEffect();        
    }    
    
    private void ButtonClick(GameObject go)    
    {        
        if(go.name.Equals ("SureBtn")) 
        {       
            // One grant per show. The latch is reset in OnShow_Init and at the end of OnHide.
            if(!GConOB.SureClick)
            {
                GConOB.SureClick = true;
                AudioManager.Instance.PlayAudio("UI_common_button", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
                AudioManager.Instance.PlayAudio("UI_reward", DataCenter.Instance.PlayerData.UICameraTrans, false, false);
                GConOB.ShowTime = Timer.CreateTimer (GConOB.showTime, ShowTimeAction, null);                
                GConOB.EffectTfID3 = GConOB.PlayGetEffect();
                // The latch is already true, so OnHide_Init skips its grant when the timer hides
                // the panel. Sure followed by the timer hide grants once, and Cancel alone also
                // grants once, on hide.
                FreePackageSendCoods();
                
                MonoSingleton<PropManager>.Instance.PropDetailItem(new PropTotalInfo(3123, Vector3.zero, 0, GameOtherInfo.PropInfo));        
                
            }
        }   
        else if(go.name.Equals ("CancelBtn"))
        {         
            // Cancel grants nothing here. Because SureClick is still false, the grant happens in
            // OnHide_Init.
            AudioManager.Instance.PlayAudio("UI_common_close", DataCenter.Instance.PlayerData.UICameraTrans, false, false);       
            Hide();      
        }      
    }    
    
    public void FreePackageSendCoods()                                  
    {                        
        // In ThirdPassPropGift the Sure path also creates pet 50001 if it is not unlocked. A grant
        // that happens only on hide skips this step.
        if(MonoSingleton<GiftManager>.Instance.giftState == GiftState.ThirdPassPropGift)        
        {            
			if(!DataCenter.Instance.PetDataHandle.CheckPetUnlock(50001))
			{
		    	SingletonNoMono<PetService>.Instance.CreatPet(50001);
			}  
        }
        
		
		// The config row's own dictionary is used without a copy. The loop only reads it.
		var dictionary = ConfigDataT<Shopdata>.dataMap[GConOB.ppInfo.ShopID].getItem; 
             
             
		PetDataHandle petData = DataCenter.Instance.PetDataHandle;                     
		PlayerData playerData = DataCenter.Instance.PlayerData;                                  
                         
		foreach (KeyValuePair<int, int> item in dictionary)
		    playerData.AllAdd(item.Key, item.Value);                     
                   
		DataCenter.Instance.PlayerData = playerData;                     
		DataCenter.Instance.PetDataHandle = petData;            
    }           
}
